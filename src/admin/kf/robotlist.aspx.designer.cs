public partial class admin_kf_robotlist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
    protected global::System.Web.UI.WebControls.Repeater RepRobot;
}
