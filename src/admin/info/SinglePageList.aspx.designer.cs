public partial class admin_info_SinglePageList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitSinglePageClass;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepSinglePage;
    protected global::System.Web.UI.WebControls.Repeater RepSinglePageClass;
    protected global::System.Web.UI.WebControls.TextBox txtid;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
