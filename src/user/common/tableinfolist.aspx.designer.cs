public partial class user_common_TableInfoList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtWord;
    protected global::System.Web.UI.WebControls.Repeater RepInfoList;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
