public partial class user_form_InfoList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Repeater RepModelList;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
