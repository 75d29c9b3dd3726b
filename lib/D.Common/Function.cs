using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace D.Common
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public class Function
    {
        private static HttpContext Context
        {
            get { return HttpContext.Current; }
        }

        /// <summary>
        /// 后台提示信息：存入 Session 后转到后台的 msg.aspx，Flag 1 成功、0 失败
        /// </summary>
        public static void AdminMsg(int flag, string msg)
        {
            Context.Session["AdminMsg"] = UrlEncode(msg);
            Context.Response.Redirect(Param.ApplicationRootPath + "/" + GetAdminFolder() + "/msg.aspx?Flag=" + flag);
        }

        /// <summary>
        /// 前台/会员提示信息：转到 user/Msg.aspx
        /// </summary>
        public static void UserMsg(int flag, string msg)
        {
            UserMsg(flag, msg, true);
        }

        /// <summary>
        /// 读取 Cookie：key 为空时取整个值，没有时返回 defaultValue
        /// </summary>
        public static string ReadCookies(string name, string key, string defaultValue)
        {
            HttpCookie cookie = Context.Request.Cookies[name];
            string value = cookie == null ? null : (string.IsNullOrEmpty(key) ? cookie.Value : cookie[key]);
            return value ?? defaultValue;
        }

        /// <summary>
        /// Base64 解码（UTF-8）
        /// </summary>
        public static string DecodeBase64(string str)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(str));
        }

        /// <summary>
        /// Base64 编码（UTF-8）
        /// </summary>
        public static string EncodeBase64(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str ?? string.Empty));
        }

        /// <summary>
        /// 保存到数据库前的 HTML 编码（显示到文本框时用 Decode 还原）
        /// </summary>
        public static string Encode(string str)
        {
            return HttpUtility.HtmlEncode(str ?? string.Empty);
        }

        public static string Decode(string str)
        {
            return HttpUtility.HtmlDecode(str ?? string.Empty);
        }

        /// <summary>
        /// 按时间取不重复的文件名（不含扩展名）
        /// </summary>
        public static string GetFileName()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 10000);
        }

        public static string UrlEncode(string str)
        {
            return HttpUtility.UrlEncode(str, Encoding.UTF8);
        }

        public static string UrlDecode(string str)
        {
            return HttpUtility.UrlDecode(str, Encoding.UTF8);
        }

        /// <summary>
        /// url 是否为本站地址（相对地址，或本站主机的 http(s) 地址）：登录后的转向、返回列表的链接、会员中心的框架只用本站地址
        /// </summary>
        public static bool IsLocalUrl(string url)
        {
            foreach (char c in url)
            {
                if (c < ' ') return false;
            }
            string u = url.Trim().Replace('\\', '/');
            if (u.StartsWith("//")) return false;
            Uri uri;
            if (u.StartsWith("/") || !Uri.TryCreate(u, UriKind.Absolute, out uri)) return true;
            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) && uri.Host == HttpContext.Current.Request.Url.Host;
        }

        /// <summary>
        /// MD5 加密：type 0 为 16 位，1 为 32 位
        /// </summary>
        public static string Encrypt(string str, int type)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));
            string md5 = BitConverter.ToString(hash).Replace("-", "").ToLower();
            return type == 0 ? md5.Substring(8, 16) : md5;
        }

        /// <summary>
        /// 后台目录名
        /// </summary>
        public static string GetAdminFolder()
        {
            return "admin";
        }

        /// <summary>
        /// 后台皮肤（admin/skin.aspx 写入的 CssName Cookie）
        /// </summary>
        public static string GetCssName()
        {
            HttpCookie cookie = Context.Request.Cookies["CssName"];
            return cookie == null || string.IsNullOrEmpty(cookie.Value) ? "default" : cookie.Value;
        }

        /// <summary>
        /// 后台皮肤的颜色目录，登录页等用
        /// </summary>
        public static string GetCssNameColor()
        {
            return GetCssName();
        }

        /// <summary>
        /// 后台风格（admin/skin.aspx 写入的 ObriLinAdminFengGe Cookie）：1 经典，2 时尚
        /// </summary>
        public static string GetAdminFengGe()
        {
            HttpCookie cookie = Context.Request.Cookies["ObriLinAdminFengGe"];
            return cookie == null || string.IsNullOrEmpty(cookie.Value) ? "1" : cookie.Value;
        }

        /// <summary>
        /// 后台提示信息；endResponse 为 false 时不中止当前请求（在 try 块中调用时用）
        /// </summary>
        public static void AdminMsg(int flag, string msg, bool endResponse)
        {
            Context.Session["AdminMsg"] = UrlEncode(msg);
            Context.Response.Redirect(Param.ApplicationRootPath + "/" + GetAdminFolder() + "/msg.aspx?Flag=" + flag, endResponse);
        }

        /// <summary>
        /// 是否为非负整数
        /// </summary>
        public static bool CheckNumber(string str)
        {
            return !string.IsNullOrEmpty(str) && System.Text.RegularExpressions.Regex.IsMatch(str, "^[0-9]+$");
        }

        /// <summary>
        /// 过滤搜索词等中的危险字符
        /// </summary>
        public static string Filter(string str)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            return System.Text.RegularExpressions.Regex.Replace(str, "['\"<>;]|--", "").Trim();
        }

        private static readonly byte[] DesKey = Encoding.ASCII.GetBytes("ObriLin7");

        /// <summary>
        /// DES 加密，结果为十六进制字符串（可放入 Cookie）
        /// </summary>
        public static string DesEncrypt(string str)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] data = Encoding.UTF8.GetBytes(str ?? "");
                byte[] enc = des.CreateEncryptor(DesKey, DesKey).TransformFinalBlock(data, 0, data.Length);
                return BitConverter.ToString(enc).Replace("-", "");
            }
        }

        /// <summary>
        /// DES 解密 DesEncrypt 的结果
        /// </summary>
        public static string DesDecrypt(string str)
        {
            byte[] data = new byte[(str ?? "").Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                return Encoding.UTF8.GetString(des.CreateDecryptor(DesKey, DesKey).TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>
        /// 访问者的 IP
        /// </summary>
        public static string GetIp()
        {
            return Context.Request.UserHostAddress ?? "";
        }

        /// <summary>
        /// 网站设置的上传目录名
        /// </summary>
        public static string GetUploadFolder()
        {
            return Convert.ToString(D.Conn.SqlHelper.ExecuteScalar(System.Data.CommandType.Text, "SELECT TOP 1 [UploadFolder] FROM [D_Site]"));
        }

        /// <summary>
        /// 扩展名（如 .jpg）对应的上传文件类型（ContentType），逗号分隔；浏览器不认识的类型上传为 application/octet-stream
        /// </summary>
        public static string GetContentType(string ext)
        {
            return MimeMapping.GetMimeMapping("file" + ext) + ",application/octet-stream";
        }

        /// <summary>
        /// HTML 编辑器的内容存库前编码：保留 HTML，只把单引号转成实体
        /// </summary>
        public static string HtmlEncode(string str)
        {
            return (str ?? "").Replace("'", "&#39;");
        }

        /// <summary>
        /// HtmlEncode 的反向
        /// </summary>
        public static string HtmlDecode(string str)
        {
            return (str ?? "").Replace("&#39;", "'");
        }

        /// <summary>
        /// 是否只由字母、数字和下划线组成（目录名、字段名）
        /// </summary>
        public static bool CheckLetterAndNumber(string str)
        {
            return !string.IsNullOrEmpty(str) && System.Text.RegularExpressions.Regex.IsMatch(str, "^[A-Za-z0-9_]+$");
        }

        /// <summary>
        /// 弹出提示后转到 url，结束页面
        /// </summary>
        public static void AlertJsSkip(string msg, string url)
        {
            Context.Response.Write("<script>alert(" + HttpUtility.JavaScriptStringEncode(msg, true) + ");location.href=" + HttpUtility.JavaScriptStringEncode(url, true) + ";</script>");
            Context.Response.End();
        }

        /// <summary>
        /// 写 Cookie，unit 为 days、hours、minutes，保存 num 个单位
        /// </summary>
        public static void SaveCookies(string name, string value, string unit, int num)
        {
            DateTime now = DateTime.Now;
            HttpCookie cookie = new HttpCookie(name, value);
            switch ((unit ?? "").ToLower())
            {
                case "minutes": cookie.Expires = now.AddMinutes(num); break;
                case "hours": cookie.Expires = now.AddHours(num); break;
                case "years": cookie.Expires = now.AddYears(num); break;
                default: cookie.Expires = now.AddDays(num); break;
            }
            Context.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 是否手机浏览器（按 User-Agent）
        /// </summary>
        public static bool IsMobile()
        {
            string ua = Context.Request.UserAgent ?? "";
            return System.Text.RegularExpressions.Regex.IsMatch(ua, "Mobile|Android|iPhone|iPad|Windows Phone", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 是否网上地址（http://、https://、ftp:// 开头）
        /// </summary>
        public static bool CheckUrl(string url)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(url ?? "", "^(https?|ftp)://", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 按字节截取字符串（汉字算两个字节），截断时加“...”
        /// </summary>
        public static string CutStrByte(string str, int length)
        {
            str = str ?? string.Empty;
            int bytes = 0;
            for (int i = 0; i < str.Length; i++)
            {
                bytes += str[i] > 127 ? 2 : 1;
                if (bytes > length)
                    return str.Substring(0, i) + "...";
            }
            return str;
        }

        /// <summary>
        /// 后台提示信息：success 为 true 时成功
        /// </summary>
        public static void AdminMsg(bool success, string msg)
        {
            AdminMsg(success ? 1 : 0, msg);
        }

        /// <summary>
        /// 模板目录名（网站设置 D_Site 的 TemplateFolder）
        /// </summary>
        public static string GetTemplateFolder()
        {
            object folder = D.Conn.SqlHelper.ExecuteScalar(System.Data.CommandType.Text, "SELECT TOP 1 [TemplateFolder] FROM [D_Site]");
            return (folder == null || folder is DBNull ? "template" : folder.ToString()).Trim('/');
        }

        /// <summary>
        /// 前台验证码（Common/code.aspx）的字母表：网站设置的 VerCode，各字符以逗号分开
        /// </summary>
        public static string GerVerCode()
        {
            object chars = D.Conn.SqlHelper.ExecuteScalar(System.Data.CommandType.Text, "SELECT TOP 1 [VerCode] FROM [D_Site]");
            string s = chars == null || chars is DBNull || chars.ToString().Length == 0 ? "23456789ABCDEFGHJKMNPQRSTUVWXYZ" : chars.ToString();
            return s.Contains(",") ? s : string.Join(",", s.ToCharArray());
        }

        /// <summary>
        /// 后台提示信息（按图标）
        /// </summary>
        public static void AdminMsg(MsgIcon icon, string msg)
        {
            AdminMsg((int)icon, msg);
        }

        /// <summary>
        /// 字符串转整数，不是整数时为 defaultValue
        /// </summary>
        public static int StrToInt(string str, int defaultValue)
        {
            int n;
            return int.TryParse(str, out n) ? n : defaultValue;
        }

        /// <summary>
        /// 按字节截取（汉字等非 ASCII 字符算 2 个字节），截断时末尾加 ...（同 CutStrByte）
        /// </summary>
        public static string SubStrByByte(string str, int length)
        {
            return CutStrByte(str, length);
        }

        /// <summary>
        /// 是/否字段的显示：True 为 √，其余为 ×
        /// </summary>
        public static string GetStyleTrue(string value)
        {
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ? "<font color=\"green\">√</font>" : "<font color=\"red\">×</font>";
        }

        /// <summary>
        /// 以 application/json 把 json 发到 url，返回对方的应答；出错时返回错误信息
        /// </summary>
        public static string PostJSON(string url, string json)
        {
            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
                    return client.UploadString(url, json);
                }
            }
            catch (System.Net.WebException ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 前台/会员提示信息；endResponse 为 false 时不中止当前请求（在 try 块中调用时用）
        /// </summary>
        public static void UserMsg(int flag, string msg, bool endResponse)
        {
            Context.Session["UserMsg"] = UrlEncode(msg);
            Context.Response.Redirect(Param.ApplicationRootPath + "/user/Msg.aspx?Flag=" + flag, endResponse);
        }

        /// <summary>
        /// 前台/会员提示信息经 Cookie usermsg 传给 user/Msg.aspx（code=1），不靠会话
        /// </summary>
        public static void UserMsgToURL(int flag, string msg, bool endResponse)
        {
            Context.Response.Cookies.Add(new HttpCookie("usermsg", UrlEncode(msg)));
            Context.Response.Redirect(Param.ApplicationRootPath + "/user/Msg.aspx?Flag=" + flag + "&code=1", endResponse);
        }

        /// <summary>
        /// 用户名只含汉字、数字、字母、下划线，不以下划线开头和结尾
        /// </summary>
        public static bool CheckUserName(string str)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(str ?? "", @"^(?!_)[\u4e00-\u9fa5A-Za-z0-9_]+(?<!_)$");
        }

        /// <summary>
        /// 电子邮件格式
        /// </summary>
        public static bool CheckEmail(string str)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(str ?? "", @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        /// <summary>
        /// 手机页面的提示信息：转到 user/m/msg.aspx
        /// </summary>
        public static void MobileMsg(int flag, string msg)
        {
            Context.Session["UserMsg"] = UrlEncode(msg);
            Context.Response.Redirect(Param.ApplicationRootPath + "/user/m/msg.aspx?Flag=" + flag);
        }

        /// <summary>
        /// 是否在微信的浏览器中
        /// </summary>
        public static bool IsWeiXin2()
        {
            return (Context.Request.UserAgent ?? "").IndexOf("MicroMessenger", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// 16 位 MD5（同 Encrypt(str, 0)，验证码这样保存）
        /// </summary>
        public static string Encrypt(string str)
        {
            return Encrypt(str, 0);
        }

        /// <summary>
        /// 是否为非零的正整数
        /// </summary>
        public static bool CheckNumberNotZero(string str)
        {
            return CheckNumber(str) && str.TrimStart('0').Length > 0;
        }

        public static void AdminMsg(MessageModel model, string msg)
        {
            AdminMsg((int)model, msg);
        }

        public static void AdminMsg(Msg.Type type, string msg)
        {
            AdminMsg((int)type, msg);
        }

        /// <summary>
        /// 是否为正确的金额（大于 0，最多两位小数）
        /// </summary>
        public static bool CheckPrice(string price)
        {
            decimal value;
            return System.Text.RegularExpressions.Regex.IsMatch(price ?? "", @"^\d+(\.\d{1,2})?$") && decimal.TryParse(price, out value) && value > 0;
        }

        /// <summary>
        /// 去掉 html 标签，只留文字
        /// </summary>
        public static string FilterHTML(string str)
        {
            return System.Text.RegularExpressions.Regex.Replace(str ?? string.Empty, "<[^>]*>", string.Empty);
        }

        /// <summary>
        /// 是否已有值为 value 的 Cookie name（如表单“只能提交一次”记下的提交）
        /// </summary>
        public static bool ReadCookies(string name, string value)
        {
            return ReadCookies(name, null, null) == value;
        }

        /// <summary>
        /// 写一年有效的 Cookie
        /// </summary>
        public static void SaveCookies(string name, string value)
        {
            SaveCookies(name, value, "years", 1);
        }

        /// <summary>
        /// 考试系统后台的提示信息（admin/exam/msg.aspx）
        /// </summary>
        public static void AdminExamMsg(int flag, string msg)
        {
            AdminExamMsg(flag, msg, true);
        }

        /// <summary>
        /// 考试系统后台的提示信息，endResponse 为 false 时不中止当前请求
        /// </summary>
        public static void AdminExamMsg(int flag, string msg, bool endResponse)
        {
            Context.Session["AdminMsg"] = UrlEncode(msg);
            Context.Response.Redirect(Param.ApplicationRootPath + "/" + GetAdminFolder() + "/exam/msg.aspx?Flag=" + flag, endResponse);
        }

        /// <summary>
        /// 是否为整数（可带负号）
        /// </summary>
        public static bool CheckInteger(string str)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(str ?? "", @"^-?\d+$");
        }

        /// <summary>
        /// 删除名为 name 的 Cookie
        /// </summary>
        public static void ClearCookies(string name)
        {
            HttpCookie cookie = new HttpCookie(name);
            cookie.Expires = DateTime.Now.AddDays(-1);
            Context.Response.Cookies.Add(cookie);
        }
        /// <summary>
        /// 提示信息的图标（办公流程页面用的名称）
        /// </summary>
        public enum alertType
        {
            红色叉 = 0,
            绿色对 = 1
        }

        /// <summary>
        /// 后台提示信息（按 alertType 图标）
        /// </summary>
        public static void AdminMsg(alertType type, string msg)
        {
            AdminMsg((int)type, msg);
        }
    }
}
