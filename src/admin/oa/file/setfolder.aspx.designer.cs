namespace D.UI
{
    public partial class admin_oa_file_setfolder
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtNumber;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
