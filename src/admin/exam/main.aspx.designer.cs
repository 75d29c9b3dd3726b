public partial class admin_exam_main
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl InfoFrame;
}
