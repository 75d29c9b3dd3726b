public partial class admin_other_InsideLinkList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtKeyWord;
    protected global::System.Web.UI.WebControls.Repeater RepInsideLink;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
