public partial class admin_style_SetStyle
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitTableJs;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitModel;
    protected global::System.Web.UI.WebControls.DropDownList dropStyleClass;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.DropDownList StyleClass;
    protected global::System.Web.UI.WebControls.RadioButtonList RadUsType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ColumnRep;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ColumnNav;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Content;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.DataList DataList2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ModelField;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton ShopCart;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton Button38;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivShop;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
    protected global::System.Web.UI.WebControls.Button ObriLin_Submit;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
