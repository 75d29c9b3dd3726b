public partial class admin_Collection_SetCollection
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropClass;
    protected global::System.Web.UI.WebControls.DropDownList DropInfoModel;
    protected global::System.Web.UI.WebControls.RadioButtonList IsCreate;
    protected global::System.Web.UI.WebControls.RadioButtonList IsHistory;
    protected global::System.Web.UI.WebControls.RadioButtonList IsRepeat;
    protected global::System.Web.UI.WebControls.Literal LitItem;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadCodeType;
    protected global::System.Web.UI.WebControls.RadioButtonList RadInfoCode;
    protected global::System.Web.UI.WebControls.RadioButtonList RadlOrder;
    protected global::System.Web.UI.WebControls.TextBox txtColId;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtFieldNull;
    protected global::System.Web.UI.WebControls.TextBox txtJianGeTime;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
    protected global::System.Web.UI.WebControls.TextBox txtWebSite;
}
