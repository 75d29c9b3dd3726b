using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 后台布局方案（D_Iframe）：方案 - 头部导航 - 左侧选项卡 - 功能链接；
    /// 生成 admin/iframe/ 下的 top_方案.aspx、Left_方案_导航.aspx 和时尚版 fashion_方案.aspx
    /// </summary>
    public class B_Iframe
    {
        private ITable<M_Iframe> dal = new Table<M_Iframe>("D_Iframe", "Id");
        private ITable<IframeUrlRow> urlDal = new Table<IframeUrlRow>("D_IframeUrl", "Id");

        private class IframeUrlRow
        {
            public int Id { get; set; }
        }

        public M_Iframe GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 下级（按排序）
        /// </summary>
        public DataTable GetChild(int parentId)
        {
            return dal.GetTable("[ParentId]=@ParentId", "[OrderId] ASC,[Id] ASC", new SqlParameter("@ParentId", parentId));
        }

        private List<M_Iframe> Children(int parentId)
        {
            return dal.GetList("[ParentId]=@ParentId", "[OrderId] ASC,[Id] ASC", new SqlParameter("@ParentId", parentId));
        }

        /// <summary>
        /// 下级中最大的排序值加一
        /// </summary>
        public int GetMaxOrderId(int parentId)
        {
            int max = 0;
            foreach (M_Iframe m in Children(parentId))
                max = Math.Max(max, m.OrderId);
            return max + 1;
        }

        public int Add(M_Iframe model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Iframe model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 删除一组 Id（GetChildId 的结果）
        /// </summary>
        public int Delete(string ids)
        {
            List<string> list = new List<string>();
            foreach (string id in ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(int.Parse(id).ToString());
            return list.Count == 0 ? 0 : dal.Delete("[Id] IN (" + string.Join(",", list.ToArray()) + ")");
        }

        /// <summary>
        /// 本身和全部下级的 Id，逗号分开
        /// </summary>
        public string GetChildId(int id)
        {
            StringBuilder sb = new StringBuilder(id.ToString());
            foreach (M_Iframe m in Children(id))
                sb.Append(",").Append(GetChildId(m.Id));
            return sb.ToString();
        }

        /// <summary>
        /// 生成的布局页面的检查：已登录，且所在管理员组用这个方案（系统组可用全部方案）
        /// </summary>
        public void PowerIframe(int iframeId)
        {
            B_Admin bllAdmin = new B_Admin();
            bllAdmin.CheckIsLogin();
            M_PowerGroup group = bllAdmin.GetLoginGroup();
            if (group == null || (!group.IsSystem && group.IframeId != iframeId))
                Function.AdminMsg(0, "<li>您所在的管理员组没有使用此后台布局方案的权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        /// <summary>
        /// 可选的功能地址（Id、Name、Url）
        /// </summary>
        public DataTable GetUrlAddress()
        {
            return urlDal.GetTable(null, "[Id] ASC");
        }

        /// <summary>
        /// 左侧选项卡下的功能链接（表格行）；type 1 为生成的页面：链接在框架 InfoFrame 中打开，并按设置记入选项卡
        /// </summary>
        public string GetTrUrl(int parentId, int type)
        {
            StringBuilder sb = new StringBuilder();
            foreach (M_Iframe m in Children(parentId))
            {
                sb.Append("<tr><td>");
                if (m.Images.Length > 0)
                    sb.Append("<img src=\"" + Root + "/iframe/" + m.Images + "\" alt=\"\" /> ");
                sb.Append(Link(m.Name, m.Url, m.LinkText, m.IsLink, type));
                if (m.Name2.Length > 0)
                    sb.Append(" | " + Link(m.Name2, m.Url2, m.LinkText2, m.IsLink2, type));
                sb.Append("</td></tr>");
            }
            return sb.Length == 0 ? string.Empty : "<table>" + sb + "</table>";
        }

        private static string Root
        {
            get { return Param.ApplicationRootPath + "/" + Function.GetAdminFolder(); }
        }

        private static string Link(string name, string url, string linkText, bool isLink, int type)
        {
            name = HttpUtility.HtmlEncode(name);
            if (url.Length == 0)
                return name;
            string href = url.StartsWith("http") || url.StartsWith("/") ? url : Root + "/" + url;
            if (type != 1)
                return "<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\" target=\"_blank\">" + name + "</a>";
            string onclick = isLink ? " onclick=\"history_add('" + HttpUtility.JavaScriptStringEncode(linkText.Length > 0 ? linkText : name) + "', this.href)\"" : "";
            return "<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\" target=\"InfoFrame\"" + onclick + ">" + name + "</a>";
        }

        /// <summary>
        /// 生成的页面的开头：有编译好的同名页面类时继承它，否则用页面内的代码做同样的检查
        /// </summary>
        private static string PageHead(string fileName, string pageLoad)
        {
            string className = "admin_iframe_" + fileName;
            StringBuilder sb = new StringBuilder();
            if (System.Web.Compilation.BuildManager.GetType(className, false) != null)
                sb.Append("<%@ Page Language=\"C#\" AutoEventWireup=\"true\" CodeBehind=\"" + fileName + ".aspx.cs\" Inherits=\"" + className + "\" %>\n");
            else
                sb.Append("<%@ Page Language=\"C#\" AutoEventWireup=\"true\" %>\n<script runat=\"server\">\n    protected void Page_Load(object sender, EventArgs e)\n    {\n        " + pageLoad
                    + "\n        CssName.Attributes.Add(\"href\", \"../css/skin/\" + D.Common.Function.GetCssName() + \"/css.css\");\n    }\n</script>\n");
            sb.Append("<!DOCTYPE html>\n<html>\n<head runat=\"server\">\n<title></title>\n<link id=\"CssName\" runat=\"server\" rel=\"stylesheet\" type=\"text/css\" />\n");
            sb.Append("<script type=\"text/javascript\" src=\"" + Param.ApplicationRootPath + "/js/ObriLin.js\"></script>\n</head>\n<body>\n<form id=\"form1\" runat=\"server\">\n");
            return sb.ToString();
        }

        private const string PageFoot = "</form>\n</body>\n</html>\n";

        private static void Save(string fileName, string content)
        {
            string path = HttpContext.Current.Server.MapPath(Root + "/iframe/" + fileName + ".aspx");
            File.WriteAllText(path, content, new UTF8Encoding(false));
        }

        private M_Iframe Scheme(int id)
        {
            M_Iframe m = dal.GetModel(id);
            if (m == null || m.ParentId != 0)
                throw new Exception("布局方案不存在");
            return m;
        }

        /// <summary>
        /// 生成方案的头部导航 top_方案.aspx：各导航打开框架 LeftFrame 中的左侧导航
        /// </summary>
        public void CreateTop(int id)
        {
            Scheme(id);
            StringBuilder sb = new StringBuilder(PageHead("top_" + id, "new D.BLL.B_Iframe().PowerIframe(" + id + ");"));
            sb.Append("<ul id=\"topNav\">\n");
            foreach (M_Iframe top in Children(id))
                sb.Append("<li><a href=\"" + Root + "/iframe/Left_" + id + "_" + top.Id + ".aspx\" target=\"LeftFrame\">" + HttpUtility.HtmlEncode(top.Name) + "</a></li>\n");
            sb.Append("</ul>\n").Append(PageFoot);
            Save("top_" + id, sb.ToString());
        }

        /// <summary>
        /// 生成头部导航 topId 的左侧导航 Left_方案_导航.aspx：各选项卡和其中的功能链接
        /// </summary>
        public void CreateLeft(int id, int topId)
        {
            Scheme(id);
            string file = "Left_" + id + "_" + topId;
            StringBuilder sb = new StringBuilder(PageHead(file, "new D.BLL.B_Iframe().PowerIframe(" + id + ");"));
            foreach (M_Iframe tab in Children(topId))
            {
                sb.Append("<dl>\n<dt onclick=\"ObriLin_Toggle('left_" + tab.Id + "')\">" + HttpUtility.HtmlEncode(tab.Name) + "</dt>\n");
                sb.Append("<dd id=\"left_" + tab.Id + "\"" + (tab.ShowType == 0 ? " style=\"display:none\"" : "") + ">" + GetTrUrl(tab.Id, 1) + "</dd>\n</dl>\n");
            }
            sb.Append(PageFoot);
            Save(file, sb.ToString());
        }

        /// <summary>
        /// 生成时尚版 fashion_方案.aspx：一页中有全部导航和内容框架 InfoFrame（admin/Default.aspx 在风格 2 时转到它）
        /// </summary>
        public void CreateFashion(int id)
        {
            Scheme(id);
            string file = "fashion_" + id;
            StringBuilder sb = new StringBuilder(PageHead(file, "new D.BLL.B_Iframe().PowerIframe(" + id + ");\n        LitUserName.Text = new D.BLL.B_Admin().GetLoginModel().TrueName;\n        Portrait.ImageUrl = \"../css/skin/fashion/img/avatar3.png\";"));
            sb.Append("<div id=\"header\"><asp:Image ID=\"Portrait\" runat=\"server\" /> <asp:Literal ID=\"LitUserName\" runat=\"server\" />");
            sb.Append(" <a href=\"" + Root + "/skin.aspx?fengge=1\">经典版</a> <a href=\"" + Root + "/logout.aspx\" target=\"_top\">退出登录</a></div>\n<ul id=\"sideNav\">\n");
            foreach (M_Iframe top in Children(id))
            {
                sb.Append("<li><i class=\"fa " + top.Fa + "\"></i> " + HttpUtility.HtmlEncode(top.Name) + "\n<ul>\n");
                foreach (M_Iframe tab in Children(top.Id))
                    sb.Append("<li><i class=\"fa " + tab.Fa + "\"></i> " + HttpUtility.HtmlEncode(tab.Name) + GetTrUrl(tab.Id, 1) + "</li>\n");
                sb.Append("</ul></li>\n");
            }
            sb.Append("</ul>\n<iframe id=\"InfoFrame\" name=\"InfoFrame\" src=\"" + Root + "/info.aspx\" width=\"100%\" height=\"600\" frameborder=\"0\"></iframe>\n").Append(PageFoot);
            Save(file, sb.ToString());
        }

        /// <summary>
        /// 复制整个方案（含全部下级）为新方案
        /// </summary>
        public int CopyIframe(int id)
        {
            M_Iframe scheme = Scheme(id);
            scheme.Name = scheme.Name + " - 复制";
            scheme.OrderId = GetMaxOrderId(0);
            return Copy(scheme, 0);
        }

        private int Copy(M_Iframe model, int parentId)
        {
            int oldId = model.Id;
            model.ParentId = parentId;
            int newId = dal.Add(model);
            foreach (M_Iframe child in Children(oldId))
                Copy(child, newId);
            return newId;
        }
    }
}
