public partial class admin_site_sitelucene
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropPager;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadAspxcs;
    protected global::System.Web.UI.WebControls.Repeater RepModel;
    protected global::System.Web.UI.WebControls.TextBox txtCssName;
    protected global::System.Web.UI.WebControls.TextBox txtFileName;
    protected global::System.Web.UI.WebControls.TextBox txtFilePath;
    protected global::System.Web.UI.WebControls.TextBox txtIndexPath;
    protected global::System.Web.UI.WebControls.TextBox txtItemHtml;
    protected global::System.Web.UI.WebControls.TextBox txtPageSize;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
}
