public partial class admin_other_FilterWordList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtKeyWord;
    protected global::System.Web.UI.WebControls.Repeater RepFilterWord;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
