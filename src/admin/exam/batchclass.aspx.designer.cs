public partial class admin_exam_Batchclass
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.ListBox ListColumn;
    protected global::System.Web.UI.WebControls.CheckBox CheckImage;
    protected global::System.Web.UI.WebControls.TextBox txtImage;
    protected global::System.Web.UI.WebControls.CheckBox CheckKeyWords;
    protected global::System.Web.UI.WebControls.TextBox txtKeyWords;
    protected global::System.Web.UI.WebControls.CheckBox CheckDescription;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.CheckBox CheckTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.CheckBox CheckMobileTemplate;
    protected global::System.Web.UI.WebControls.TextBox txtMobileTemplate;
    protected global::System.Web.UI.WebControls.CheckBox CheckIsCreate;
    protected global::System.Web.UI.WebControls.RadioButtonList IsCreate;
    protected global::System.Web.UI.WebControls.CheckBox CheckSaveDir;
    protected global::System.Web.UI.WebControls.DropDownList SaveDir;
    protected global::System.Web.UI.WebControls.CheckBox CheckExpandName;
    protected global::System.Web.UI.WebControls.DropDownList ExpandName;
    protected global::System.Web.UI.WebControls.CheckBox CheckOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.Button ObriLin_Submit;
}
