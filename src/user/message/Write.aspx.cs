/*
 * Composes a message to one or more users and either sends it or saves it as a draft. Page_Load
 * checks login, loads site settings and prefills the recipient box from the UserName query value.
 * On the first request it also fills the friend list and the editor markup. Button1_Click
 * validates through Exists, fills one M_Message and adds it once for each comma-separated
 * recipient name that resolves to a user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using D.BLL;
using D.Model;
using D.Common;
public partial class user_message_Write : System.Web.UI.Page
{

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();

    B_Message bllMessage = new B_Message();
    M_Message modelMessage = new M_Message();
    private string UserName = string.Empty;

    B_UserFriend bllUserFriend = new B_UserFriend();

    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();


    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        modelSite = bllSite.GetModel();

        if (!string.IsNullOrEmpty(Request.QueryString["UserName"]))
        {
            try
            {
                // The Function.Filter result is kept; an exception is swallowed and leaves
                // UserName empty.
                UserName = Function.Filter(Request.QueryString["UserName"]);

            }
            catch
            {
            }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href","../"+B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            FriendBind(); 
            
           
            // Only the fckeditor setting hides the plain txtContent box; any other editor value
            // leaves it visible.
            switch (modelSite.Editor)
            {
                case "fckeditor":
                    txtContent.Style.Add("display", "none");
                    break;
            }
            
            
            string litStr = B_Common.getEditorJianJieHTML("txtContent", "99%", "400px", "user|0");
            // The editor HTML holds two parts separated by ☂. The first goes to LitJs and the
            // second to LitContent; without the separator, index 1 throws.
            LitJs.Text = litStr.Split(('☂'))[0];
            LitContent.Text = litStr.Split(('☂'))[1];

            txtUserName.Text = UserName;
        }
    }

    private void FriendBind()
    {
        DataTable dt = bllUserFriend.GetAll(modelUser.UserId);
        if (dt.Rows.Count > 0)
        {
            for(int i=0; i<dt.Rows.Count; i++)
            {
                // FriendName serves as both the text and the value of each entry.
                DropFriend.Items.Add(new ListItem(dt.Rows[i]["FriendName"].ToString(),dt.Rows[i]["FriendName"].ToString()));
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists checks the title, content and recipient box, in that order.
        Exists();
        // Sender fields are captured before the recipient loop, because that loop reuses modelUser
        // for each recipient it looks up.
        modelMessage.SendId = modelUser.UserId;
        modelMessage.Sender = modelUser.UserName;
        modelMessage.SendDel = 0;
        modelMessage.Title = Function.Encode(txtTitle.Text.Trim());
        modelMessage.Content = Function.HtmlEncode(Function.FilterHTML(txtContent.Text));
        modelMessage.ReceiveDel = 0;
        modelMessage.IsRead = false;
        modelMessage.AddTime = DateTime.Now;
        modelMessage.IsAllUser = false;
        // Button1 sends; any other button ID routed to this handler saves a draft.
        switch (((Button)sender).ID)
        {
            case "Button1":
                modelMessage.IsDraft = false;
                break;
            default:
                modelMessage.IsDraft = true;
                break;
        }


        //群发
        string[] userNameArray = txtUserName.Text.Trim().Split(',');
        string einfo = string.Empty;
        // Example: "userA, userB," splits into userA, userB and an empty name. Each is trimmed and
        // looked up, and names with no matching user are skipped without notice. The same
        // modelMessage gets ReceiveId and Receiver set before each Add.
        for (int i = 0; i < userNameArray.Length; i++)
        {
             userNameArray[i] = userNameArray[i].Trim();
             modelUser=bllUser.GetModel(userNameArray[i]);
             if (modelUser != null)
             {
                 modelMessage.ReceiveId = modelUser.UserId;
                 modelMessage.Receiver = modelUser.UserName;
                 bllMessage.Add(modelMessage);
                 // einfo collects a " [name] " piece for each recipient actually added, and the
                 // send confirmation shows it.
                 einfo += " ["+modelUser.UserName+"] ";
            }
        }

        // Reports sent recipients for Button1; any other button reports a saved draft.
        switch (((Button)sender).ID)
        {
            case "Button1":
                Function.UserMsg(1, "<li>成功发送给："+einfo+"</li><li><a href='message/Inbox.aspx'>返回收件箱</a> <a href='message/Write.aspx'>继续发送</a></li>");
                break;
            default:
                Function.UserMsg(1, "<li>成功保存草稿</li><li><a href='message/Draft.aspx'>进入草稿箱</a> <a href='message/Write.aspx'>继续发送</a></li>");
                break;
        }

    }

    private void Exists()
    {
        // Each empty field shows its own prompt through UserMsg with code 0.
        if (txtTitle.Text.Trim().Length == 0)
        {
            Function.UserMsg(0, "<li>请输入主题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtContent.Text.Trim().Length == 0)
        {
             Function.UserMsg(0, "<li>请输入内容</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if(txtUserName.Text.Trim().Length==0)
        {
             Function.UserMsg(0, "<li>请输入短信接收人</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
