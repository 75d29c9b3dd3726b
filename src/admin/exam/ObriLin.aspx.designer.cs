public partial class admin_exam_ObriLin
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
}
