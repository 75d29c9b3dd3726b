public partial class admin_form_setvote
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioType;
    protected global::System.Web.UI.WebControls.DropDownList DropVoteLimit;
    protected global::System.Web.UI.WebControls.TextBox txtDes;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.TextBox txtTitle;
    protected global::System.Web.UI.WebControls.TextBox txtStyle;
    protected global::System.Web.UI.WebControls.TextBox txtNumber;
    protected global::System.Web.UI.WebControls.TextBox txtOrderId;
    protected global::System.Web.UI.WebControls.TextBox txtField1;
    protected global::System.Web.UI.WebControls.TextBox txtField2;
    protected global::System.Web.UI.WebControls.TextBox txtContent;
    protected global::System.Web.UI.WebControls.TextBox txtoldContent;
}
