public partial class admin_message_Recycle
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepMessage;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
