public partial class admin_create_CreateColumn
{
    protected global::System.Web.UI.WebControls.CheckBoxList ColumnList;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.RadioButtonList ListFieldName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadInfoModel;
    protected global::System.Web.UI.WebControls.RadioButtonList radCreateType;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdFieldName;
}
