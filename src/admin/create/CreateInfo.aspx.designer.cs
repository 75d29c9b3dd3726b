public partial class admin_create_CreateInfo
{
    protected global::System.Web.UI.WebControls.CheckBoxList ColumnList;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropTime;
    protected global::System.Web.UI.WebControls.RadioButtonList ListFieldName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioModel;
    protected global::System.Web.UI.WebControls.RadioButtonList radCreateType;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdFieldName;
    protected global::System.Web.UI.WebControls.TextBox txtEndID;
    protected global::System.Web.UI.WebControls.TextBox txtEndTime;
    protected global::System.Web.UI.WebControls.TextBox txtStartID;
    protected global::System.Web.UI.WebControls.TextBox txtStartTime;
    protected global::System.Web.UI.WebControls.TextBox txtTopNum;
}
