public partial class user_other_UserFavoriteList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepFavorite;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
