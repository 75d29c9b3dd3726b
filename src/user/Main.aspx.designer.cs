public partial class user_Main
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl InfoFrame;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl LeftIframe;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TopIframe;
}
