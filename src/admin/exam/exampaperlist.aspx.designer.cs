public partial class admin_exam_exampaperlist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Repeater RepExampaper;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
