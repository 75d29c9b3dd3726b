public partial class admin_collection_setlistdata
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.DropDownList DropClass;
    protected global::System.Web.UI.WebControls.DropDownList DropInfoModel;
    protected global::System.Web.UI.WebControls.RadioButtonList IsCreate;
    protected global::System.Web.UI.WebControls.Literal LitItem;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadCodeType;
    protected global::System.Web.UI.WebControls.RadioButtonList RadlOrder;
    protected global::System.Web.UI.WebControls.DropDownList dropFieldName;
    protected global::System.Web.UI.WebControls.RadioButtonList radIsRepeat;
    protected global::System.Web.UI.WebControls.TextBox txtColId;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
    protected global::System.Web.UI.WebControls.TextBox txtWebSite;
}
