public partial class Garvanex_aspx_admin_Set_shop
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivObriLin_RealPrice;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Literal LitSetName;
    protected global::System.Web.UI.WebControls.Literal LitSpecificationsHTML;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Kucun;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_MarketPrice;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Name;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Picture;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Picture_small;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_RealPrice1;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_RealPrice2;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_RealPrice3;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_RetailPrice;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Unit;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Weight;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepObriLin_RealPrice;
    protected global::System.Web.UI.WebControls.Repeater RepSpecifications;
    protected global::System.Web.UI.WebControls.TextBox txtObriLin_RealPriceUserRealPrice;
    protected global::System.Web.UI.WebControls.TextBox txtSpecificationsContent;
    protected global::System.Web.UI.WebControls.TextBox txtSpecificationsId;
}
