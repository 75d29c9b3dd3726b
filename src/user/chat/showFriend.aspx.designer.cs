public partial class user_chat_showFriend
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.Repeater RepFriend;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
