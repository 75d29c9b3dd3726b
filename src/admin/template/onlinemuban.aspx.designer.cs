public partial class admin_template_onlinemuban
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
