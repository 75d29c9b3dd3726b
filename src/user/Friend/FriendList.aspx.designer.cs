public partial class user_Friend_FriendList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepFriend;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
