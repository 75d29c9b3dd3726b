/*
 * Answers a form post with B_Chat.GetUserList output for the posted sendUserId and v, with caching
 * turned off. Both form fields must be integers for int.Parse to succeed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Chat.BLL;




public partial class user_chat_showuserlist : System.Web.UI.Page
{
    B_Chat bllChat = new B_Chat();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        int sendUserId = int.Parse(Request.Form["sendUserId"]);
        int v = int.Parse(Request.Form["v"]);
        Response.Write(bllChat.GetUserList(sendUserId, v));
    }
}
