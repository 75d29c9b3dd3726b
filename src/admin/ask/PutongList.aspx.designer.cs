public partial class admin_ask_putonglist
{
    protected global::System.Web.UI.WebControls.RadioButtonList ClassType;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.DropDownList DropSinglePageClass;
    protected global::System.Web.UI.WebControls.RadioButtonList Layout;
    protected global::System.Web.UI.WebControls.RadioButtonList RadStatus;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.TextBox txtColumn;
    protected global::System.Web.UI.WebControls.TextBox txtFormatTimeId;
    protected global::System.Web.UI.WebControls.TextBox txtInfoNum;
    protected global::System.Web.UI.WebControls.TextBox txtInsertHtml;
    protected global::System.Web.UI.WebControls.TextBox txtLength;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtReward;
    protected global::System.Web.UI.WebControls.TextBox txtRowInsert;
    protected global::System.Web.UI.WebControls.TextBox txtStyleId;
    protected global::System.Web.UI.WebControls.TextBox txtStyleName;
}
