public partial class admin_sitemap_SetSitemap
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DataList DataList1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.Literal LitCode;
    protected global::System.Web.UI.WebControls.Literal LitxmlEnd;
    protected global::System.Web.UI.WebControls.Literal LitxmlStart;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadType;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtFileName;
    protected global::System.Web.UI.WebControls.TextBox txtInfoNum;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtPath;
    protected global::System.Web.UI.WebControls.TextBox txtXML;
}
