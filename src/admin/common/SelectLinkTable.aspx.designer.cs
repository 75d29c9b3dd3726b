public partial class admin_common_SelectLinkTable
{
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.WebControls.ListBox ListTable;
    protected System.Web.UI.WebControls.DropDownList DropFieldValue;
    protected System.Web.UI.WebControls.DropDownList DropFieldText;
    protected System.Web.UI.WebControls.TextBox txtTopNum;
    protected System.Web.UI.WebControls.TextBox txtwhere;
    protected System.Web.UI.WebControls.TextBox txtorder;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
