public partial class user_shop_shopCart
{
    protected global::System.Web.UI.WebControls.Literal LitTotalPrice;
    protected global::System.Web.UI.WebControls.Repeater RepCart;
    protected global::System.Web.UI.WebControls.TextBox txtTatalNumber;
}
