public partial class admin_ask_infolist
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepQuestion;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
