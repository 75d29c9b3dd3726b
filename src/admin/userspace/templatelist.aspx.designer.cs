public partial class admin_userspace_templatelist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepUserSpaceTemplate;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
