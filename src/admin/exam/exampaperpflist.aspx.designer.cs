namespace D.WebSite
{
    public partial class admin_exam_exampaperpflist
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
        protected global::System.Web.UI.WebControls.Repeater RepExampaper;
        protected global::Wuqi.Webdiyer.AspNetPager Pager;
    }
}
