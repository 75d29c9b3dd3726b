public partial class admin_ad_adzonelist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitStyleClass;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepAdClass;
    protected global::System.Web.UI.WebControls.Repeater RepAdZone;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
