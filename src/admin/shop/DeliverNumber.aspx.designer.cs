public partial class admin_shop_DeliverNumber
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitOrderNum;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.DropDownList dropDeliver;
    protected global::System.Web.UI.WebControls.TextBox txtDeliverNumber;
}
