public partial class admin_exam_exampapercreate
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Repeater RepExampaper;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
