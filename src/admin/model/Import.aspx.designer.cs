public partial class admin_model_Import
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtTemplate;
    protected global::System.Web.UI.WebControls.RadioButtonList Type;
    protected global::System.Web.UI.WebControls.TextBox txtModelName;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton btnPinYin;
    protected global::System.Web.UI.WebControls.TextBox txtModelEnName;
    protected global::System.Web.UI.WebControls.TextBox txtTabelName_1;
    protected global::System.Web.UI.WebControls.TextBox txtTableName;
    protected global::System.Web.UI.WebControls.CheckBoxList CheckClass;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
