using System;
using System.IO;
using System.Web;
using System.Xml;
using D.Common;

namespace D.BLL
{
    /// <summary>
    /// 公共操作：安装进度、目录权限、web.config
    /// </summary>
    public class B_Common
    {
        /// <summary>
        /// 安装脚本 ObriLin.sql 的物理路径
        /// </summary>
        public static string InstallFilePath = string.Empty;

        /// <summary>
        /// 安装状态：0 未完成，1 成功，-1 失败
        /// </summary>
        public static int InstallRun = 0;

        /// <summary>
        /// 验证目录的写入/删除权限
        /// </summary>
        public bool ExistsFolder(string folder)
        {
            try
            {
                string file = Path.Combine(HttpContext.Current.Server.MapPath(folder), "ObriLin_Check.txt");
                File.WriteAllText(file, "ObriLin");
                File.Delete(file);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改 web.config 的 appSettings 项（值未变时不写，以免应用重启）
        /// </summary>
        public void UpdateWebConfig(string key, string value)
        {
            string path = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/web.config");
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement node = (XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']");
            if (node.GetAttribute("value") == value)
                return;
            node.SetAttribute("value", value);
            doc.Save(path);
        }

        /// <summary>
        /// 清除网站的全部缓存（后台 iframe/clearcache.aspx）
        /// </summary>
        public void ClearCache2()
        {
            System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
            foreach (System.Collections.DictionaryEntry entry in HttpRuntime.Cache)
                keys.Add(entry.Key.ToString());
            foreach (string key in keys)
                HttpRuntime.Cache.Remove(key);
        }

        /// <summary>
        /// 清除验证码字符的缓存（网站设置保存后，验证码图片按新设置生成）
        /// </summary>
        public void ClearVerCodeCache()
        {
            HttpRuntime.Cache.Remove("VerCode");
        }

        /// <summary>
        /// 清除验证码位数的缓存
        /// </summary>
        public void ClearVerCodeLengthCache()
        {
            HttpRuntime.Cache.Remove("VerCodeLength");
        }

        /// <summary>
        /// 清除验证码字体大小的缓存
        /// </summary>
        public void ClearVerCodeFontSizeCache()
        {
            HttpRuntime.Cache.Remove("VerCodeFontSize");
        }

        /// <summary>
        /// 清除商店结算方式的缓存（商店设置保存后）
        /// </summary>
        public void ClearGetShopJieSuan()
        {
            HttpRuntime.Cache.Remove("GetShopJieSuan");
        }

        /// <summary>
        /// 参数串 "键=值,键=值" 中 key 的值；值中用 | 分开的多项时取第 index 项。没有时返回空字符串
        /// </summary>
        public string GetSplitInfo(string key, int index, string str)
        {
            foreach (string item in (str ?? string.Empty).Split(','))
            {
                int i = item.IndexOf('=');
                if (i > 0 && item.Substring(0, i) == key)
                {
                    string[] values = item.Substring(i + 1).Split('|');
                    return index < values.Length ? values[index] : string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 标签对话框选好后：把 text 插入打开它的页面的当前输入框（ObriLin.js 的 ObriLin_InsertText），并关闭对话框
        /// </summary>
        public string WinOpenLhgDialog(string text)
        {
            string js = HttpUtility.JavaScriptStringEncode(text, true);
            return "<script>var w=window.opener||window.parent;if(w&&w.ObriLin_InsertText)w.ObriLin_InsertText(" + js + ");window.close();</script>";
        }

        /// <summary>
        /// 把多行文本框 id 换成网站设置的 HTML 编辑器（Editor，如 CKEditor，在 editor/ckeditor）：返回 "页头脚本☂替换脚本"；
        /// param 为上传参数（如 "user|0"），交给编辑器的文件浏览（editor/ckfinder）
        /// </summary>
        public static string getEditorHTML(string id, string width, string height, string param)
        {
            return EditorHTML(id, width, height, param, string.Empty);
        }

        /// <summary>
        /// 简洁的编辑器（评论、短消息等）：同 getEditorHTML，只有基本的工具栏
        /// </summary>
        public static string getEditorJianJieHTML(string id, string width, string height, string param)
        {
            return EditorHTML(id, width, height, param, ",toolbar:[['Bold','Italic','Underline','-','NumberedList','BulletedList','-','Link','Unlink']]");
        }

        private static string EditorHTML(string id, string width, string height, string param, string toolbar)
        {
            string root = Param.ApplicationRootPath + "/editor/";
            string head = "<script type=\"text/javascript\" src=\"" + root + new B_Site().GetModel().Editor.ToLower() + "/ckeditor.js\"></script>";
            string replace = "<script type=\"text/javascript\">if(window.CKEDITOR)CKEDITOR.replace('" + id + "',{width:'" + width + "',height:'" + height + "'" + toolbar + ",filebrowserBrowseUrl:'" + root + "ckfinder/ckfinder.aspx?param=" + HttpUtility.UrlEncode(param) + "'});</script>";
            return head + "☂" + replace;
        }

        /// <summary>
        /// 标签向导对话框的返回：把标签文本插入打开它的页面的 txtHtml，并把该页的 txtTypeId 设为标签类别 typeId（D.Model.TagsType）
        /// </summary>
        public string WinOpenLhgDialog(string text, int typeId)
        {
            string js = HttpUtility.JavaScriptStringEncode(text, true);
            return "<script>var w=window.opener||window.parent;if(w&&w.ObriLin_InsertText)w.ObriLin_InsertText(" + js + ");if(w&&w.ObriLin_$&&w.ObriLin_$('txtTypeId'))w.ObriLin_$('txtTypeId').value=" + typeId + ";window.close();</script>";
        }

        /// <summary>
        /// 删除文件夹及其中的全部文件与子文件夹（不存在时不做什么）
        /// </summary>
        public void DeleteAllFolder(string path)
        {
            if (System.IO.Directory.Exists(path))
                System.IO.Directory.Delete(path, true);
        }

        /// <summary>
        /// 按当前时刻的问候语：凌晨好、早上好、上午好、中午好、下午好、晚上好
        /// </summary>
        public string TimerStr()
        {
            int hour = DateTime.Now.Hour;
            if (hour < 6) return "凌晨好";
            if (hour < 9) return "早上好";
            if (hour < 11) return "上午好";
            if (hour < 13) return "中午好";
            if (hour < 18) return "下午好";
            return "晚上好";
        }

        /// <summary>
        /// 取网页 url 的内容（按 encoding 解码）；连不上或出错时为空（如厂商的版本检查服务器不可达）
        /// </summary>
        public string GetPage(string url, System.Text.Encoding encoding)
        {
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                request.Timeout = 5000;
                using (System.Net.WebResponse response = request.GetResponse())
                using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream(), encoding))
                    return reader.ReadToEnd();
            }
            catch (System.Net.WebException)
            {
                return string.Empty;
            }
            catch (System.IO.IOException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 信息审核状态的文字：0 未审核，1 一审通过，2 二审通过，3 终审通过
        /// </summary>
        public string GetAuditing(string auditing)
        {
            switch (auditing)
            {
                case "1": return "一审通过";
                case "2": return "二审通过";
                case "3": return "终审通过";
                default: return "未审核";
            }
        }

        /// <summary>
        /// 信息 IP 限制的文字：0 为不限制，否则为 IP 限制分类的名称
        /// </summary>
        public string GetIpLimit(string ipLimit)
        {
            int id;
            if (!int.TryParse(ipLimit, out id) || id == 0)
                return "不限制";
            D.Model.M_InfoIpClass model = new B_InfoIpClass().GetModel(id);
            return model == null ? "不限制" : model.Name;
        }

        /// <summary>
        /// 选择题选项的编号：letter 0 为 A、B、C…，1 为 a、b、c…，2 为 1、2、3…
        /// </summary>
        public string[] GetOption(int letter)
        {
            string[] options = new string[26];
            for (int i = 0; i < options.Length; i++)
                options[i] = letter == 2 ? (i + 1).ToString() : ((char)((letter == 1 ? 'a' : 'A') + i)).ToString();
            return options;
        }
    }
}
