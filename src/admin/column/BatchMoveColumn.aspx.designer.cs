public partial class admin_column_BatchMoveColumn
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.ListBox ListBox1;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.ListBox ListBox2;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
