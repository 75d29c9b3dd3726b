public partial class admin_other_TagList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.Repeater RepTag;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
