public partial class admin_style_StyleList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitStyleClass;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepStyle;
    protected global::System.Web.UI.WebControls.Repeater RepStyleClass;
    protected global::System.Web.UI.WebControls.DropDownList dropStyleClass;
    protected global::System.Web.UI.WebControls.TextBox txtStyleId;
    protected global::Wuqi.Webdiyer.AspNetPager Pager;
}
