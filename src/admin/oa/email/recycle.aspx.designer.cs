public partial class admin_oa_email_recycle
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepEmail;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
