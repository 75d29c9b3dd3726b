public partial class admin_info_InfoList
{
    protected global::System.Web.UI.WebControls.Button ButAuditing;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropFieldName;
    protected global::System.Web.UI.WebControls.DropDownList DropOrder;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepModelList;
    protected global::System.Web.UI.WebControls.Repeater RepSelect;
    protected global::System.Web.UI.WebControls.Panel SelectSearch;
    protected global::System.Web.UI.WebControls.TextBox txtKeywords;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
