public partial class admin_info_singlepageclasszhanshi
{
    protected global::System.Web.UI.WebControls.CheckBox CheckIsChildColumn;
    protected global::System.Web.UI.WebControls.CheckBox CheckIsMyColumn;
    protected global::System.Web.UI.WebControls.ListBox ClassList;
    protected global::System.Web.UI.WebControls.RadioButtonList ClassType;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList Layout;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioChild;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.TextBox txtColumn;
    protected global::System.Web.UI.WebControls.TextBox txtStyleId;
    protected global::System.Web.UI.WebControls.TextBox txtStyleName;
}
