public partial class user_top
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitFriend;
    protected global::System.Web.UI.WebControls.Literal LitMessage;
}
