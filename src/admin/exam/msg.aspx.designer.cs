public partial class admin_exam_msg
{
    protected global::System.Web.UI.WebControls.Label lbMsg;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
}
