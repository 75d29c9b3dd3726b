using System.IO;
using System.Text;
using System.Web;
using D.BLL;
using D.Common;
using D.Model;
using D.UserSpace.Model;

namespace D.UserSpace.BLL
{
    /// <summary>
    /// 生成空间页面：页面 EnName 写为网站下会员设置 SpaceFileFolder 目录中的 EnName.aspx，访问 EnName.aspx?UserId= 显示该会员的空间
    /// </summary>
    public class B_Garvanex
    {
        /// <summary>
        /// 生成页面 id 的文件
        /// </summary>
        public void CreateFile(int id)
        {
            M_Page page = new B_Page().GetModel(id);
            if (page == null)
                return;
            string folder = Path.Combine(Param.SiteRootPath, new B_SiteUser().GetModel().SpaceFileFolder.Trim('/', '\\'));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, page.EnName + ".aspx"),
                "<%@ Page Language=\"C#\" %><%= new D.UserSpace.BLL.B_Garvanex().GetSpaceHtml(" + id + ", Request.QueryString[\"UserId\"]) %>", Encoding.UTF8);
        }

        /// <summary>
        /// 会员 userId 的空间中页面 pageId 的 HTML：空间模板的文件夹（正在使用的模板方案下 SpaceTemplateFolder/Folder）中页面的模板文件，
        /// {Title}、{UserId}、{UserName}、{NickName}、{Code} 换成空间与会员的资料，其余标签照常解析。空间没有开通或不开放、页面不显示时给出提示
        /// </summary>
        public string GetSpaceHtml(int pageId, string userId)
        {
            int uid;
            int.TryParse(userId, out uid);
            M_Page page = new B_Page().GetModel(pageId);
            M_UserSpace space = new D.BLL.B_UserSpace().GetModel(uid);
            if (page == null || !page.IsShow || space == null || space.IsShow != 1)
                return "该空间不存在或没有开放";
            M_Template template = new B_Template().GetModel(space.TemplateId);
            M_User user = new B_User().GetModel(uid);
            string path = Path.Combine(Param.SiteRootPath, Function.GetTemplateFolder(), new B_TemplateProgram().GetUseFolderName(),
                new B_SiteUser().GetModel().SpaceTemplateFolder.Trim('/', '\\'), template == null ? "" : template.Folder.Trim('/', '\\'), page.Template.TrimStart('/', '\\'));
            if (template == null || !File.Exists(path))
                return "模板文件不存在：" + HttpUtility.HtmlEncode(page.Template);
            string html = File.ReadAllText(path).Replace("{Title}", HttpUtility.HtmlEncode(space.Title)).Replace("{UserId}", user.UserId.ToString())
                .Replace("{UserName}", HttpUtility.HtmlEncode(user.UserName)).Replace("{NickName}", HttpUtility.HtmlEncode(user.NickName)).Replace("{Code}", space.Code);
            return new B_Create().GetTemplateContent(html);
        }
    }
}
