public partial class admin_template_UploadList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.TextBox FolderName;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    protected global::System.Web.UI.WebControls.Label LitPath;
    protected global::System.Web.UI.WebControls.Panel Panel1;
    protected global::System.Web.UI.WebControls.Panel Panel2;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
}
