public partial class admin_site_SiteShop
{
    protected global::System.Web.UI.WebControls.RadioButtonList BuyAddNumber;
    protected global::System.Web.UI.WebControls.RadioButtonList BuyOperation;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropCity;
    protected global::System.Web.UI.WebControls.DropDownList DropProvince;
    protected global::System.Web.UI.WebControls.RadioButtonList IsGuestBuy;
    protected global::System.Web.UI.WebControls.RadioButtonList IsPicture;
    protected global::System.Web.UI.WebControls.RadioButtonList IsWeight;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox PictureHeight;
    protected global::System.Web.UI.WebControls.TextBox PictureWidth;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioJieSuan;
    protected global::System.Web.UI.WebControls.RadioButtonList TaxRateType;
    protected global::System.Web.UI.WebControls.RadioButtonList radkucun;
    protected global::System.Web.UI.WebControls.TextBox txtCartSaveDate;
    protected global::System.Web.UI.WebControls.TextBox txtCartTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtCheckOutTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtOnlinePayPrefixNum;
    protected global::System.Web.UI.WebControls.TextBox txtOrderPrefixNum;
    protected global::System.Web.UI.WebControls.TextBox txtSuccessTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtTaxRate;
    protected global::System.Web.UI.WebControls.TextBox txtWuLiuKey;
}
