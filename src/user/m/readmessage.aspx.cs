/*
 * Mobile page that shows one site message to its receiver, or to anyone when it is addressed to
 * all users. The message id comes from the query string and is shared by Page_Load and
 * LinkButton1_Click through the Id field. Viewing marks an unread message as read, and the button
 * moves the message to "ReceiveDel" before returning to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;

public partial class user_m_readmessage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin(); modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            // A missing or non-numeric "Id" leaves Id at 0.
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }

        if (!this.Page.IsPostBack)
        {
            modelMessage = bllMessage.GetModel(Id);

            // Access is allowed when the user is the receiver or the message is flagged for all
            // users. Otherwise an error message is shown.
            if (modelMessage.ReceiveId == modelUser.UserId || modelMessage.IsAllUser)
            {
                LitTitle.Text = modelMessage.Title;

                System.Text.StringBuilder TitleStr = new System.Text.StringBuilder();
                TitleStr.Append("<span>发送时间：" + modelMessage.AddTime + "</span> <span style=\"padding-left:10px\">" + "发件人：" + HttpUtility.HtmlEncode(modelMessage.Sender) + "</span>");
                // The reply link appears only for a real sender (SendId not 0) who is not the
                // reader. In every other case the button is hidden.
                if (modelMessage.SendId != 0 && modelMessage.SendId != modelUser.UserId)
                { TitleStr.Append("<span style=\"padding-left:10px;padding-right:10px\"><a href=\"../message/Write.aspx?UserName=" + Function.UrlEncode(modelMessage.Sender) + "\">回复</a></span>"); }
                else
                { LinkButton1.Visible = false; }
                LitInfo.Text = TitleStr.ToString();

                // The stored content is HTML-decoded and its picture paths rewritten for the
                // "user" area before display.
                string MessageContent = D.Common.Function.HtmlDecode(modelMessage.Content);
                MessageContent = bllModelPicPath.ModelPicPath2Path(MessageContent, "user");
                LitContent.Text = MessageContent;

                // Only the receiver's view marks the message read, so reading a message sent to
                // all users leaves it unchanged.
                if (modelMessage.ReceiveId == modelUser.UserId && !modelMessage.IsRead)
                {
                    bllMessage.MoveMessage(Id, "Read");
                }
            }
            else
            {
                D.Common.Function.MobileMsg(0, "<li>读取权限错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        M_Message modelDel = bllMessage.GetModel(Id);
        // The message is re-read and only its receiver can move it. The redirect to the list
        // happens in every case.
        if (modelDel != null && modelDel.ReceiveId == modelUser.UserId)
        {
            bllMessage.MoveMessage(Id, "ReceiveDel");
        }
        Response.Redirect("message.aspx");
    }
    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();

    private B_Message bllMessage = new B_Message();
    private M_Message modelMessage = new M_Message();

    private B_ModelPicPath bllModelPicPath = new B_ModelPicPath();

    private int Id;
}
