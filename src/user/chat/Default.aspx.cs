/*
 * Builds the chat room page for the logged-in user on the first request. It reads the user and the
 * site chat settings, registers B_Chat with AjaxPro so client script can call it, and renders a
 * user info table into LitUserInfo. When the chat settings' Freshen is 1, existing conversations
 * from B_Chat's static UserListDT and ChatDT tables are prerendered into LitInsertchat; otherwise
 * an empty Insertchat container is emitted. Logout_Click removes the user's online and chat state
 * and redirects to the site root.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.Common;
using D.BLL;
using D.Model;
using D.Chat.Model;
using D.Chat.BLL;


public partial class user_chat_default : System.Web.UI.Page
{
    #region B
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();

    B_Create bllCreate = new B_Create();

    B_UserFriend bllUserFriend = new B_UserFriend();

    B_UserOnline bllUserOnline = new B_UserOnline();

    B_Chat bllChat = new B_Chat();

    B_SiteChat bllSiteChat = new B_SiteChat();
    M_SiteChat modelSiteChat = new M_SiteChat();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            // The login check runs before GetLoginModel, so the code below works with the current
            // user's record.
            bllUser.CheckIsLogin();//检查是否登录
            modelUser = bllUser.GetLoginModel();
            modelSiteChat = bllSiteChat.GetModel();

            #region AjaxPro.NET
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Chat));//注册AjaxPro.NET
            #endregion

            modelSite = bllSite.GetModel();
            this.Page.Title = LitTitle.Text = modelSiteChat.Name;
            CssName.Attributes.Add("href", "skin/blue/main.css");//更换样式

            //用户信息
            txtUserName.Text = modelUser.NickName;
            txtUserId.Text = modelUser.UserId.ToString();


            //交互按钮
            LitBut.Text = "<img src=\"skin/blue/clear.gif\" onclick=\"ClearChat()\"><img src=\"skin/blue/send.gif\" onclick=\"SendChat()\" title=\"Ctrl + Enter 快捷提交\">";
            Logout.ImageUrl = "skin/blue/logout.png";
            //用户信息
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<table cellpadding=\"2\" cellspacing=\"1\" border=\"0\" align=\"center\">");
            string UserFace = string.Empty;
            // A face path that starts with / is resolved under the upload folder's userface
            // directory; any other value is treated as a file under user/images/userface.
            if (modelUser.UserFace.StartsWith("/"))
            {
                UserFace = Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/userface/" + modelUser.UserFace;
            }
            else
            {
                UserFace = Param.ApplicationRootPath + "/user/images/userface/" + modelUser.UserFace;
            }
            sb.AppendLine("<tr><td class=\"userinfo\"><img src=\"" + UserFace + "\"></td></tr>");
            sb.AppendLine("<tr><td>昵称：" + modelUser.NickName + "</td></tr>");
            // GetUserGradeName is called twice with the same group and integral: once for the
            // grade image and once for the name shown as its tooltip.
            sb.AppendLine("<tr><td>等级：<img src=\"" + bllCreate.GetUserGradeName(modelUser.UserGroupId, modelUser.Integral, "image") + "\" title=\"" + bllCreate.GetUserGradeName(modelUser.UserGroupId, modelUser.Integral, "name") + "\"></td></tr>");
            // The friend count is the number of rows GetAll returns for this user.
            sb.AppendLine("<tr><td>好友：" + bllUserFriend.GetAll(modelUser.UserId).Rows.Count + " 人 <a href=\"javascript:\"  onclick=\"WinOpenLhgDialog('查看好友','showfriend.aspx',625,480,'user')\">查看</a></td></tr>");
 
            sb.Append("</table>");

            //聊天内容
            LitInsertchat.Text = "<div id=\"Insertchat\"></div>";
            StringBuilder sb4 = new StringBuilder();
            // The plain Insertchat placeholder set above is replaced only when Freshen is 1, by a
            // container that holds one div per chat partner.
            if (modelSiteChat.Freshen == 1)
            {
                sb4.AppendLine("<div id=\"Insertchat\">");
                DataView dv = new DataView(B_Chat.UserListDT);
                // UserList holds comma-separated partner ids. Each partner gets a hidden div
                // Insertchat_{id} with the messages between the two users in either direction. For
                // user 7 and partner 3, the filter matches ReceiveId=7 and SendId=3, or
                // ReceiveId=3 and SendId=7.
                dv.RowFilter = "UserId=" + modelUser.UserId;
                if (dv.Count > 0)
                {
                    DataRow dr5 = dv[0].Row;
                    string[] UserList = dr5["UserList"].ToString().Split(',');
                    for (int i = 0; i < UserList.Length; i++)
                    {
                        DataView dv3 = new DataView(B_Chat.ChatDT);
                        dv3.RowFilter = "(ReceiveId=" + modelUser.UserId + " and SendId=" + UserList[i] + ") or (ReceiveId=" + UserList[i] + " and SendId=" + modelUser.UserId + ")";
                        sb4.AppendLine("<div id=\"Insertchat_" + UserList[i] + "\" style=\"display:none\">");
                        for (int k = 0; k < dv3.Count; k++)
                        {
                            DataRow dr4 = dv3[k].Row;
                            sb4.AppendLine("<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\" width=\"99%\">");
                            // The user's own messages are labelled with the first-person label, or
                            // as a system notice when ReceiveId is -1. Messages from others use
                            // SendName. Times are shown as HH:mm:ss.
                            if (dr4["SendId"].ToString().Equals(modelUser.UserId.ToString()))//自已发送的
                            {
                                if (dr4["ReceiveId"].ToString() != "-1")
                                {
                                    sb4.AppendLine("<tr><td class=\"Name\"><span>我</span><span>" + DateTime.Parse(dr4["DateTime"].ToString()).ToString("HH:mm:ss") + "</span></td></tr>");
                                }
                                else
                                {
                                    sb4.AppendLine("<tr><td class=\"Name\"><span>系统提醒</span><span>" + DateTime.Parse(dr4["DateTime"].ToString()).ToString("HH:mm:ss") + "</span></td></tr>");
                                }
                            }
                            else//别人发送的
                            {
                                sb4.AppendLine("<tr><td class=\"Name\"><span>" + dr4["SendName"].ToString() + "</span><span>" + DateTime.Parse(dr4["DateTime"].ToString()).ToString("HH:mm:ss") + "</span></td></tr>");
                            }
                            // Stored content is passed through Function.DesDecrypt before it is
                            // written into the page.
                            sb4.Append("<tr><td>" + Function.DesDecrypt(dr4["Content"].ToString()) + "</td></tr>");
                            sb4.Append("<tr><td height=\"10\"></td></tr>");
                            sb4.AppendLine("</table>");
                        }
                        sb4.AppendLine("</div>");//对话框div
                    }
                }
                sb4.AppendLine("</div>");//容器div
                LitInsertchat.Text = sb4.ToString();
            }



            LitUserInfo.Text = sb.ToString();
        }
    }

    /// <summary>
    /// 推出登录
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Logout_Click(object sender, ImageClickEventArgs e)
    {
        // The user id is read after the login check and before ClearCookie. It is then used to
        // delete the user's online entry, chat user list entry and chat records, in that order.
        bllUser.CheckIsLogin();//检查是否登录
        int uid = bllUser.GetLoginModel().UserId;
        bllUserOnline.Delete(uid);//删除在线用户
        bllChat.DeleteUserList(uid);//删除在线用户列表
        bllChat.DeleteUserChat(uid);//用户退出，清除聊天记录
        bllUser.ClearCookie();
        Response.Redirect(Param.ApplicationRootPath + "/");
    }
}
