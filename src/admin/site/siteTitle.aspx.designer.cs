public partial class admin_site_siteTitle
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtDownFileNoExpire;
    protected global::System.Web.UI.WebControls.TextBox txtDownFileNoLogin;
    protected global::System.Web.UI.WebControls.TextBox txtDownFileNoPoint;
    protected global::System.Web.UI.WebControls.TextBox txtDownFileNoUserGroup;
    protected global::System.Web.UI.WebControls.TextBox txtDownMyselfFile;
    protected global::System.Web.UI.WebControls.TextBox txtExpireDayDownFileNum;
    protected global::System.Web.UI.WebControls.TextBox txtExpireDayReadInfoNum;
    protected global::System.Web.UI.WebControls.TextBox txtExpireDownFileNum;
    protected global::System.Web.UI.WebControls.TextBox txtExpireReadInfoNum;
    protected global::System.Web.UI.WebControls.TextBox txtPage;
    protected global::System.Web.UI.WebControls.TextBox txtReadInfoNoExpire;
    protected global::System.Web.UI.WebControls.TextBox txtReadInfoNoLogin;
    protected global::System.Web.UI.WebControls.TextBox txtReadInfoNoPoint;
    protected global::System.Web.UI.WebControls.TextBox txtReadInfoNoUserGroup;
    protected global::System.Web.UI.WebControls.TextBox txtReadMyselfInfo;
}
