public partial class admin_other_DictionaryList
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.TextBox txtText;
    protected global::System.Web.UI.WebControls.TextBox txtValue;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtMultLineName;
    protected global::System.Web.UI.WebControls.TextBox txtImportName;
    protected global::System.Web.UI.WebControls.TextBox txtDicTemplate;
}
