public partial class admin_oa_email_readmail
{
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.Literal LitFile;
    protected global::System.Web.UI.WebControls.Literal LitRe;
    protected global::System.Web.UI.WebControls.Literal LitSendName;
    protected global::System.Web.UI.WebControls.Literal LitSendTime;
    protected global::System.Web.UI.WebControls.Literal LitTitle;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
