public partial class admin_excel_ImportList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Repeater RepExcelList;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
