public partial class admin_ask_classzhanshi
{
    protected global::System.Web.UI.WebControls.CheckBox ChColNavAjax;
    protected global::System.Web.UI.WebControls.CheckBox CheckIsChildColumn;
    protected global::System.Web.UI.WebControls.CheckBox CheckIsMyColumn;
    protected global::System.Web.UI.WebControls.CheckBoxList ColumnList;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.RadioButtonList RadDirectionList_3;
    protected global::System.Web.UI.WebControls.RadioButtonList RadNavigationLayout;
    protected global::System.Web.UI.WebControls.RadioButtonList RadTransfer;
    protected global::System.Web.UI.WebControls.Repeater Repeater4;
    protected global::System.Web.UI.WebControls.Repeater Repeater8;
    protected global::System.Web.UI.WebControls.TextBox txtClassNum;
    protected global::System.Web.UI.WebControls.TextBox txtColNavStyleId;
    protected global::System.Web.UI.WebControls.TextBox txtDivRepClass3;
    protected global::System.Web.UI.WebControls.TextBox txtDivRepId3;
    protected global::System.Web.UI.WebControls.TextBox txtDivRepP3;
    protected global::System.Web.UI.WebControls.TextBox txtNavigationColumn;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioChild;
}
