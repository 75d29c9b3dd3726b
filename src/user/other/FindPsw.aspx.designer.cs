public partial class user_other_FindPsw
{
    protected global::System.Web.UI.HtmlControls.HtmlTableRow Rad1;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow Rad2;
    protected global::System.Web.UI.WebControls.RadioButton RadioButton1;
    protected global::System.Web.UI.WebControls.RadioButton RadioButton2;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab1;
    protected global::System.Web.UI.HtmlControls.HtmlTable Tab2;
    protected global::System.Web.UI.WebControls.TextBox txtAnswer;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord2;
    protected global::System.Web.UI.WebControls.TextBox txtQuestion;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtUserName1;
    protected global::System.Web.UI.WebControls.TextBox txtVerCode;
}
