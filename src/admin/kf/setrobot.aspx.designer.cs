public partial class admin_kf_setrobot
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.Literal LitJs;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Content;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
}
