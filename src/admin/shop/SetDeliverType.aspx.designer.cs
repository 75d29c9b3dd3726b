public partial class admin_shop_SetDeliverType
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivBaoJia;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivBaoJia1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivEDu;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivEDu1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_3;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_4;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_5;
    protected global::System.Web.UI.WebControls.RadioButtonList IsDefault;
    protected global::System.Web.UI.WebControls.RadioButtonList IsDisabled;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadChargeType;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioInsured;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioOffers;
    protected global::System.Web.UI.WebControls.Repeater RepOffers;
    protected global::System.Web.UI.WebControls.DropDownList dropName;
    protected global::System.Web.UI.WebControls.TextBox txtAddPrice;
    protected global::System.Web.UI.WebControls.TextBox txtAreaValue;
    protected global::System.Web.UI.WebControls.TextBox txtBaseFreight;
    protected global::System.Web.UI.WebControls.TextBox txtBasePrice;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtFastnessValue;
    protected global::System.Web.UI.WebControls.TextBox txtHeightFreigh;
    protected global::System.Web.UI.WebControls.TextBox txtInsuredPre;
    protected global::System.Web.UI.WebControls.TextBox txtMaxInsured;
    protected global::System.Web.UI.WebControls.TextBox txtMinInsured;
    protected global::System.Web.UI.WebControls.TextBox txtOffersValue;
    protected global::System.Web.UI.WebControls.TextBox txtOrderPre;
    protected global::System.Web.UI.WebControls.TextBox txtSinglePrice;
}
