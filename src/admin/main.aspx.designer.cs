public partial class admin_main
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LeftFrame;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Link;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl InfoFrame;
}
