public partial class admin_oa_InfoListEndFlow
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropFieldName;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
    protected global::System.Web.UI.WebControls.Repeater RepModelList;
    protected global::System.Web.UI.WebControls.TextBox txtKeywords;
}
