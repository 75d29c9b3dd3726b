public partial class admin_user_EditCard
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitCardNum;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.Literal Literal2;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtExpire;
    protected global::System.Web.UI.WebControls.TextBox txtExpireTime;
    protected global::System.Web.UI.WebControls.TextBox txtMoney;
    protected global::System.Web.UI.WebControls.TextBox txtParValue;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtPoint;
    protected global::System.Web.UI.WebControls.Button Button1;
}
