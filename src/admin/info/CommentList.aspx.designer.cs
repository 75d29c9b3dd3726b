public partial class admin_info_CommentList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepCommentList;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TabTitle0;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TabTitle1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl TabTitle2;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
