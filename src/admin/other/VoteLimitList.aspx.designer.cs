public partial class admin_other_VoteLimitList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepVoteLimit;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
