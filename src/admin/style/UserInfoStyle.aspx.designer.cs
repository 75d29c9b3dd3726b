public partial class admin_style_UserInfoStyle
{
    protected global::System.Web.UI.WebControls.Literal LitPoint;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioUserModel;
    protected global::System.Web.UI.WebControls.DropDownList StyleClass;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
