public partial class user_reg
{
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.Literal LitUserLength;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord2;
    protected global::System.Web.UI.WebControls.DropDownList DropQuestion;
    protected global::System.Web.UI.WebControls.TextBox txtmyQuestion;
    protected global::System.Web.UI.WebControls.TextBox txtAnswer;
    protected global::System.Web.UI.WebControls.TextBox txtNickName;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.Literal LitExpand;
    protected global::System.Web.UI.WebControls.Image imgVerify;
    protected global::System.Web.UI.WebControls.TextBox txtVerCode;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl IsVer;
    protected global::System.Web.UI.WebControls.CheckBox CheckAgree;
    protected global::System.Web.UI.WebControls.Literal LitAgree;
    protected global::System.Web.UI.WebControls.ImageButton RegImgageButton;
    protected global::System.Web.UI.WebControls.Literal LitMd5Pwd;
}
