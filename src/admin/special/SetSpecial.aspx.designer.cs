public partial class admin_Special_setSpecial
{
    protected global::System.Web.UI.WebControls.RadioButtonList CreatePage;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.RadioButtonList ExpandName;
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.Literal LitJs;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.DropDownList SaveDir;
    protected global::System.Web.UI.WebControls.DropDownList dropParentId;
    protected global::System.Web.UI.WebControls.TextBox txtClick;
    protected global::System.Web.UI.WebControls.TextBox txtCnName;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.TextBox txtEnName;
    protected global::System.Web.UI.WebControls.TextBox txtExpandField1;
    protected global::System.Web.UI.WebControls.TextBox txtExpandField2;
    protected global::System.Web.UI.WebControls.TextBox txtExpandField3;
    protected global::System.Web.UI.WebControls.TextBox txtExpandField4;
    protected global::System.Web.UI.WebControls.TextBox txtExpandField5;
    protected global::System.Web.UI.WebControls.TextBox txtImage;
    protected global::System.Web.UI.WebControls.TextBox txtKeywords;
    protected global::System.Web.UI.WebControls.TextBox txtMemo;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtTips;
}
