public partial class admin_exam_selectexamClass2
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitColumn;
    protected global::System.Web.UI.WebControls.Repeater RepClass;
}
