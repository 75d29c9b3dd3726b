using System.IO;
using System.Text;
using D.BLL;
using D.Common;

namespace D.Garvanex
{
    /// <summary>
    /// 会员注册、登录、会员中心框架页的生成：读当前模板方案中的模板并解析标签，写出文件
    /// </summary>
    internal static class UserTemplate
    {
        /// <summary>
        /// 模板（相对当前模板方案目录）解析标签后的内容；文件不存在时为提示文字
        /// </summary>
        public static string Render(string name)
        {
            B_Create bllCreate = new B_Create();
            return bllCreate.GetTemplateSystemJS(bllCreate.GetTemplateContent(bllCreate.ReadTemplate(name)));
        }

        /// <summary>
        /// 写到网站目录下 relativePath（目录不存在时建立）
        /// </summary>
        public static void Write(string relativePath, string text)
        {
            string path = Path.Combine(Param.SiteRootPath, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text, new UTF8Encoding(true));
        }

        /// <summary>
        /// 网站的静态页目录（站点设置 HtmlFolder）下的 user/fileName
        /// </summary>
        public static string HtmlPath(string fileName)
        {
            return Path.Combine(new B_Site().GetModel().HtmlFolder.Trim('/', '\\'), "user", fileName);
        }
    }

    /// <summary>
    /// 生成会员注册界面：所选模板解析标签后写为静态页目录下的 user/reg.html
    /// </summary>
    public class UserReg
    {
        public void CreateUserReg(string template)
        {
            UserTemplate.Write(UserTemplate.HtmlPath("reg.html"), UserTemplate.Render(template));
        }
    }

    /// <summary>
    /// 生成会员登录界面：所选模板解析标签后写为静态页目录下的 user/login.html
    /// </summary>
    public class UserLogin
    {
        public void CreateUserLogin(string template)
        {
            UserTemplate.Write(UserTemplate.HtmlPath("login.html"), UserTemplate.Render(template));
        }
    }
}
