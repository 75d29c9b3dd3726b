public partial class user_other_UseCard
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitExpire;
    protected global::System.Web.UI.WebControls.Literal LitIntegral;
    protected global::System.Web.UI.WebControls.Literal LitMoney;
    protected global::System.Web.UI.WebControls.Literal LitPoint;
    protected global::System.Web.UI.WebControls.Literal LitPointName;
    protected global::System.Web.UI.WebControls.Literal LitPointUnit;
    protected global::System.Web.UI.WebControls.Literal LitUser;
    protected global::System.Web.UI.WebControls.TextBox txtNumber;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtVerCode;
}
