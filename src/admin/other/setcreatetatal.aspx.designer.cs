public partial class admin_other_setcreatetatal
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.CheckBoxList CheckModel;
    protected global::System.Web.UI.WebControls.CheckBoxList CheckSinglePage;
    protected global::System.Web.UI.WebControls.RadioButtonList RadIndex;
    protected global::System.Web.UI.WebControls.Repeater RepColumn;
    protected global::System.Web.UI.WebControls.Repeater RepColumnInfo;
    protected global::System.Web.UI.WebControls.Repeater RepModelInfo;
}
