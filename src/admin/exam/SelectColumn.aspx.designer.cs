public partial class admin_exam_SelectColumn
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::NineRays.WebControls.FlyTreeView ColTree;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
}
