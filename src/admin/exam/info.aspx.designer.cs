public partial class admin_exam_info
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitCnName;
    protected global::System.Web.UI.WebControls.Literal LitDomain;
    protected global::System.Web.UI.WebControls.Literal LitNewVer;
    protected global::System.Web.UI.WebControls.Literal LitQQqun;
    protected global::System.Web.UI.WebControls.Literal LitShiJuan;
    protected global::System.Web.UI.WebControls.Literal LitShiTi;
    protected global::System.Web.UI.WebControls.Literal LitTel;
    protected global::System.Web.UI.WebControls.Literal LitUserNum;
    protected global::System.Web.UI.WebControls.Literal LitVer;
    protected global::System.Web.UI.WebControls.Literal LitWebSite;
    protected global::System.Web.UI.WebControls.Literal LitZiXun;
    protected global::System.Web.UI.WebControls.Literal LiteEnName;
    protected global::System.Web.UI.WebControls.Literal Litemail;
    protected global::System.Web.UI.WebControls.Literal Litqq;
    protected global::System.Web.UI.WebControls.Repeater RepUser;
}
