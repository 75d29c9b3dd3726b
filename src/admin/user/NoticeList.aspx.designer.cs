public partial class admin_user_NoticeList
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepNotice;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
