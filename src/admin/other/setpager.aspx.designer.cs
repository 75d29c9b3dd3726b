public partial class admin_other_setpager
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtFirstPageHidden;
    protected global::System.Web.UI.WebControls.TextBox txtFirstPageShow;
    protected global::System.Web.UI.WebControls.TextBox txtHtml;
    protected global::System.Web.UI.WebControls.TextBox txtLastPageHidden;
    protected global::System.Web.UI.WebControls.TextBox txtLastPageShow;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtNextPageHidden;
    protected global::System.Web.UI.WebControls.TextBox txtNextPageShow;
    protected global::System.Web.UI.WebControls.TextBox txtPageNumHidden;
    protected global::System.Web.UI.WebControls.TextBox txtPageNumShow;
    protected global::System.Web.UI.WebControls.TextBox txtPageSize;
    protected global::System.Web.UI.WebControls.TextBox txtPrevPageHidden;
    protected global::System.Web.UI.WebControls.TextBox txtPrevPageShow;
    protected global::System.Web.UI.WebControls.TextBox txtTatalCount;
    protected global::System.Web.UI.WebControls.TextBox txtTatalPage;
}
