public partial class admin_exam_left
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Repeater RepUserModel;
}
