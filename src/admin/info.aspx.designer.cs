public partial class admin_info
{
    protected global::System.Web.UI.WebControls.Calendar Calendar1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitCnName;
    protected global::System.Web.UI.WebControls.Literal LitCopyright;
    protected global::System.Web.UI.WebControls.Literal LitDomain;
    protected global::System.Web.UI.WebControls.Literal LitForm;
    protected global::System.Web.UI.WebControls.Literal LitHelp;
    protected global::System.Web.UI.WebControls.Literal LitLabel;
    protected global::System.Web.UI.WebControls.Literal LitMarquee;
    protected global::System.Web.UI.WebControls.Literal LitModelNum;
    protected global::System.Web.UI.WebControls.Literal LitNewVer;
    protected global::System.Web.UI.WebControls.Literal LitQQqun;
    protected global::System.Web.UI.WebControls.Literal LitStyle;
    protected global::System.Web.UI.WebControls.Literal LitTel;
    protected global::System.Web.UI.WebControls.Literal LitUserInfo;
    protected global::System.Web.UI.WebControls.Literal LitUserNum;
    protected global::System.Web.UI.WebControls.Literal LitVer;
    protected global::System.Web.UI.WebControls.Literal LitZiXun;
    protected global::System.Web.UI.WebControls.Literal LiteEnName;
    protected global::System.Web.UI.WebControls.Literal Litemail;
    protected global::System.Web.UI.WebControls.Literal Litqq;
    protected global::System.Web.UI.WebControls.Literal Litweixin;
    protected global::System.Web.UI.WebControls.Repeater RepUser;
}
