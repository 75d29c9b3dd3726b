public partial class admin_common_Table
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.DropDownList dropHeight;
    protected global::System.Web.UI.WebControls.DropDownList dropWidth;
    protected global::System.Web.UI.WebControls.DropDownList dropalign;
    protected global::System.Web.UI.WebControls.TextBox txtBorder;
    protected global::System.Web.UI.WebControls.TextBox txtBorderColor;
    protected global::System.Web.UI.WebControls.TextBox txtCol;
    protected global::System.Web.UI.WebControls.TextBox txtCss;
    protected global::System.Web.UI.WebControls.TextBox txtHeight;
    protected global::System.Web.UI.WebControls.TextBox txtRow;
    protected global::System.Web.UI.WebControls.TextBox txtStyle;
    protected global::System.Web.UI.WebControls.TextBox txtWidth;
    protected global::System.Web.UI.WebControls.TextBox txtbackground;
    protected global::System.Web.UI.WebControls.TextBox txtbgColor;
    protected global::System.Web.UI.WebControls.TextBox txtcellpadding;
    protected global::System.Web.UI.WebControls.TextBox txtcellspacing;
}
