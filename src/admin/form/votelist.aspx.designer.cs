public partial class admin_form_votelist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepVote;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
