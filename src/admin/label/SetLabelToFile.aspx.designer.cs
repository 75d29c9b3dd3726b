public partial class admin_label_SetLabelToFile
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList ExpandName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadEncoding;
    protected global::System.Web.UI.WebControls.TextBox txtFileName;
    protected global::System.Web.UI.WebControls.TextBox txtFilePath;
    protected global::System.Web.UI.WebControls.TextBox txtName;
}
