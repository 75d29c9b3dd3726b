public partial class user_message_Inbox
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepMessage;
    protected global::System.Web.UI.WebControls.Repeater RepMessageSys;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
