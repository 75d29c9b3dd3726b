public partial class user_chat_default
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitTitle;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtUserId;
    protected global::System.Web.UI.WebControls.Literal LitUserInfo;
    protected global::System.Web.UI.WebControls.ImageButton Logout;
    protected global::System.Web.UI.WebControls.Literal LitInsertchat;
    protected global::System.Web.UI.WebControls.Literal LitBut;
}
