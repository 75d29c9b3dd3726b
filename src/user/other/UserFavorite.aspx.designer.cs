public partial class user_other_UserFavorite
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab1;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab2;
    protected global::System.Web.UI.WebControls.Literal LitMsg;
}
