public partial class admin_create_CreateExam
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.ListBox ColumnList;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button3;
}
