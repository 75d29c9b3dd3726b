public partial class user_other_NoticeList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepNoticeList;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
