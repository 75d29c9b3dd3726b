public partial class admin_sms_aliyun_setconfig
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.Button Button1;
}
