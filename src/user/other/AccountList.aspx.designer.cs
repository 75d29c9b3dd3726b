public partial class user_other_AccountList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitPoint;
    protected global::System.Web.UI.WebControls.Literal LitPoint2;
    protected global::System.Web.UI.WebControls.Literal LitPointUnit;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepUserAccount;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
