public partial class admin_exam_setclass
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropParentId;
    protected global::System.Web.UI.WebControls.DropDownList ExpandName;
    protected global::System.Web.UI.WebControls.RadioButtonList IsCreate;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.DropDownList SaveDir;
    protected global::System.Web.UI.WebControls.TextBox txtCnName;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.TextBox txtEnName;
    protected global::System.Web.UI.WebControls.TextBox txtImage;
    protected global::System.Web.UI.WebControls.TextBox txtKeyWords;
    protected global::System.Web.UI.WebControls.TextBox txtMobileTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.Button ObriLin_Submit;
}
