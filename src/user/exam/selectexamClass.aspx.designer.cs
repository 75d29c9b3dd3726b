public partial class user_exam_selectexamClass
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitColumn;
    protected global::System.Web.UI.WebControls.Repeater RepClass;
}
