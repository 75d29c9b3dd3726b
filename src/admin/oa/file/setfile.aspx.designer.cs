namespace D.UI
{
    public partial class admin_oa_file_setfile
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
        protected global::System.Web.UI.WebControls.Image P_Go;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.TextBox txtoldFile;
        protected global::System.Web.UI.WebControls.Literal LitoldFile;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow oldFile;
        protected global::System.Web.UI.WebControls.TextBox txtfileNumber;
        protected global::System.Web.UI.WebControls.CheckBox IsPersonal;
        protected global::System.Web.UI.WebControls.CheckBox IsDepartment;
        protected global::System.Web.UI.WebControls.DropDownList DropPersonal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivPersonal;
        protected global::System.Web.UI.WebControls.DropDownList DropDepartment;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivDepartment;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
