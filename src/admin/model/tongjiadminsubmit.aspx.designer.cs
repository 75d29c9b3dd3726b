public partial class admin_model_tongjiadminsubmit
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropInfoModel;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Repeater RepTongJi;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
