using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using D.BLL;
using D.Common;
using D.Model;

namespace D.Garvanex
{
    /// <summary>
    /// 生成会员中心框架（D_UserIframe）的页面，写到 user/iframe/：导航的头部 top_编号.aspx（user/Main.aspx 用它），
    /// 左侧链接的左栏 left_编号.aspx。页面为模板（当前模板方案中，解析标签）加上设置的 Html，头部另有导航下各左侧链接
    /// （左栏打开 LeftUrl、右栏打开 RightUrl）；样式为 CssName（相对 user/）；页面要会员登录。
    /// 设了自定义 Aspx.cs（D_Aspxcs 中 TypeId 6、TableId 为编号）时，页面的代码用它（写在页面旁边）
    /// </summary>
    public class CreateUserIframe
    {
        private B_UserIframe bllUserIframe = new B_UserIframe();

        /// <summary>
        /// 生成导航 id 的头部 top_编号.aspx
        /// </summary>
        public void CreateTop(int id)
        {
            M_UserIframe model = bllUserIframe.GetModel(id);
            StringBuilder nav = new StringBuilder();
            foreach (DataRow left in bllUserIframe.GetListLeft(id).Rows)
                nav.Append("<a href=\"" + HttpUtility.HtmlAttributeEncode(Url(left["LeftUrl"].ToString())) + "\" target=\"LeftIframe\" onclick=\"parent.InfoFrame.location.href='"
                    + HttpUtility.JavaScriptStringEncode(Url(left["RightUrl"].ToString())) + "'\">" + HttpUtility.HtmlEncode(left["Name"].ToString()) + "</a> ");
            Write(model, "top_" + id, nav.ToString());
        }

        /// <summary>
        /// 生成左侧链接 id 的左栏 left_编号.aspx
        /// </summary>
        public void Start(int id)
        {
            Write(bllUserIframe.GetModel(id), "left_" + id, string.Empty);
        }

        /// <summary>
        /// 链接相对 user/ 时换成相对 user/iframe/
        /// </summary>
        private static string Url(string url)
        {
            return url.Length == 0 || url.StartsWith("/") || url.Contains("://") ? url : "../" + url;
        }

        private void Write(M_UserIframe model, string name, string nav)
        {
            if (model.Id == 0)
                throw new System.Exception("该导航不存在或已被删除");
            string body = Function.Decode(model.Html) + nav;
            string html = model.Template.Trim().Length > 0 ? UserTemplate.Render(model.Template) : "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<title>" + HttpUtility.HtmlEncode(model.Name) + "</title>\r\n</head>\r\n<body>\r\n</body>\r\n</html>";
            if (model.CssName.Length > 0)
                html = Insert(html, "</head>", "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + HttpUtility.HtmlAttributeEncode(Url(model.CssName)) + "\" />\r\n");
            html = Insert(html, "</body>", body + "\r\n");
            M_Aspxcs custom = model.Aspxcs == 1 ? new B_Aspxcs().GetModel(6, model.Id) : null;
            string directive;
            if (custom != null && custom.Code.Trim().Length > 0)
            {
                UserTemplate.Write("user/iframe/" + name + ".aspx.cs", custom.Code);
                directive = "<%@ Page Language=\"C#\" AutoEventWireup=\"true\" Src=\"" + name + ".aspx.cs\" Inherits=\"" + Regex.Match(custom.Code, @"class\s+(\w+)").Groups[1].Value + "\" %>";
            }
            else
            {
                directive = "<%@ Page Language=\"C#\" AutoEventWireup=\"true\" %>\r\n<script runat=\"server\">\r\nprotected void Page_Load(object sender, EventArgs e) { new D.BLL.B_User().CheckIsLogin(); }\r\n</script>";
            }
            UserTemplate.Write("user/iframe/" + name + ".aspx", directive + "\r\n" + html);
        }

        /// <summary>
        /// 在 tag（如 &lt;/body&gt;）前插入 text，没有该标记时加在最后
        /// </summary>
        private static string Insert(string html, string tag, string text)
        {
            int i = html.LastIndexOf(tag, System.StringComparison.OrdinalIgnoreCase);
            return i == -1 ? html + text : html.Insert(i, text);
        }
    }
}
