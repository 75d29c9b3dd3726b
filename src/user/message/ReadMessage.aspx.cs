/*
 * Shows one message to a logged-in user. The id comes from the query string, and the message is
 * shown only when the user is its receiver or sender, or when it is addressed to all users.
 * Opening an unread received message marks it read. The delete button moves a received message out
 * of the inbox and then redirects to it.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class user_message_ReadMessage : System.Web.UI.Page
{

    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.BLL.B_Message bllMessage = new D.BLL.B_Message();
    private D.Model.M_Message modelMessage = new D.Model.M_Message();
    private D.BLL.B_ModelPicPath bllModelPicPath = new D.BLL.B_ModelPicPath();



    private int Id;

    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected Literal LitTitle;
    protected Literal LitInfo;
    protected LinkButton LinkButton1;
    protected Literal LitContent;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();


        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A missing or non-numeric id leaves Id at 0, which is then looked up like any
                // other id.
                Id = Int32.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }



        if (!this.Page.IsPostBack)
        {

            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));

            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            modelMessage = bllMessage.GetModel(Id);

            if (modelMessage != null && (modelMessage.ReceiveId == modelUser.UserId || modelMessage.SendId == modelUser.UserId || modelMessage.IsAllUser))
            {
                LitTitle.Text = modelMessage.Title;
                StringBuilder s = new StringBuilder();
                s.Append("<span>发送时间：" + modelMessage.AddTime + "</span> <span style=\"padding-left:10px\">发件人：" + modelMessage.Sender + "</span>");

                // The reply link appears only for messages from a non-zero sender other than the
                // user. In every other case the delete button is hidden.
                if (modelMessage.SendId != 0 && modelMessage.SendId != modelUser.UserId)
                    s.Append("<span style=\"padding-left:10px;padding-right:10px\"><a href=\"Write.aspx?UserName=" + D.Common.Function.UrlEncode(modelMessage.Sender) + "\">回复</a></span>");
                else
                    LinkButton1.Visible = false;

                LitInfo.Text = s.ToString();

                //替换上传文件目录
                string content = D.Common.Function.HtmlDecode(modelMessage.Content);
                // Content is stored HTML-encoded. After decoding, B_ModelPicPath rewrites upload
                // paths for the "user" area, and the result is rendered as raw HTML.
                content = bllModelPicPath.ModelPicPath2Path(content, "user");
                LitContent.Text = content;

                //如果是已读信息或者发件人箱的时候不修改
                if (modelMessage.ReceiveId == modelUser.UserId)
                {
                    // Only the receiver's view changes read state; a sender, or any other reader
                    // of an all-user message, leaves it untouched.
                    if (!modelMessage.IsRead)
                    {
                        bllMessage.MoveMessage(Id, "Read");
                    }
                }
            }
            else
            {
                D.Common.Function.UserMsg(0, "<li>读取权限错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // The message is reloaded and the receiver check repeated, because Page_Load checks access
        // only on first load and not on this postback.
        D.Model.M_Message delMessage = bllMessage.GetModel(Id);
        if (delMessage != null && delMessage.ReceiveId == modelUser.UserId)
            bllMessage.MoveMessage(Id, "ReceiveDel");
        Response.Redirect("Inbox.aspx");
    }
}
