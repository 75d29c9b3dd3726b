public partial class admin_info_FormInfo
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropTable;
    protected global::System.Web.UI.WebControls.DropDownList ExpandName;
    protected global::System.Web.UI.WebControls.DropDownList FileUsingType;
    protected global::System.Web.UI.WebControls.DropDownList InfoSaveDir;
    protected global::System.Web.UI.WebControls.RadioButtonList IsCreateHtml;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtFolder;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
}
