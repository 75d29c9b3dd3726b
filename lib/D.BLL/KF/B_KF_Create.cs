using System.IO;
using System.Text;
using D.Common;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 生成在线客服的聊天页：模板为正在使用的模板方案中客服参数指定的文件，写到网站下客服参数的 Folder 目录
    /// </summary>
    public class B_KF_Create
    {
        /// <summary>
        /// 生成聊天界面：type 1 为机器人聊天页 Folder/robot.aspx（模板 RobotTemplate）。
        /// 模板中 {RobotName}、{RobotWelcome}、{Width}、{Height} 换成客服参数，{Message} 换成访客的留言框（kf/Message.ascx）与机器人的回答，其余标签照常解析
        /// </summary>
        public void Start(int type)
        {
            if (type != 1)
                return;
            M_SiteKF kf = new B_SiteKF().GetModel();
            string template = Path.Combine(Param.SiteRootPath, Function.GetTemplateFolder(), new B_TemplateProgram().GetUseFolderName(), kf.RobotTemplate.Replace('\\', '/').TrimStart('/'));
            string html = File.Exists(template) ? File.ReadAllText(template) : "{Message}";
            html = new B_Create().GetTemplateContent(html);
            html = html.Replace("{RobotName}", kf.RobotName).Replace("{RobotWelcome}", kf.RobotWelcome).Replace("{Width}", kf.Width).Replace("{Height}", kf.Height);
            StringBuilder message = new StringBuilder();
            message.AppendLine("<form id=\"form1\" runat=\"server\"><asp:Literal ID=\"LitTalk\" runat=\"server\" EnableViewState=\"false\" />");
            message.AppendLine("<kf:Message ID=\"Message1\" runat=\"server\" /><asp:Button ID=\"BtnSend\" runat=\"server\" Text=\"发送\" OnClick=\"BtnSend_Click\" /></form>");
            html = html.Replace("{Message}", message.ToString());
            StringBuilder page = new StringBuilder();
            page.AppendLine("<%@ Page Language=\"C#\" %>");
            page.AppendLine("<%@ Register Src=\"~/kf/Message.ascx\" TagPrefix=\"kf\" TagName=\"Message\" %>");
            page.AppendLine("<script runat=\"server\">");
            page.AppendLine("protected void BtnSend_Click(object sender, EventArgs e)");
            page.AppendLine("{");
            page.AppendLine("    string question = Message1.Content.Trim();");
            page.AppendLine("    if (question.Length > " + kf.WordCount + ") question = question.Substring(0, " + kf.WordCount + ");");
            page.AppendLine("    if (question.Length == 0) return;");
            page.AppendLine("    LitTalk.Text = \"<p>访客：\" + Server.HtmlEncode(question) + \"</p><p>\" + Server.HtmlEncode(\"" + kf.RobotName.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\") + \"：\" + new D.BLL.B_KF_Robot().Answer(question) + \"</p>\";");
            page.AppendLine("    Message1.Content = string.Empty;");
            page.AppendLine("}");
            page.AppendLine("</script>");
            page.Append(html);
            string folder = Path.Combine(Param.SiteRootPath, kf.Folder.Trim('/', '\\'));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "robot.aspx"), page.ToString(), Encoding.UTF8);
        }
    }
}
