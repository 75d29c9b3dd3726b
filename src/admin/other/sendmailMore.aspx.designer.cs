public partial class admin_other_SendMailMore
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.Literal LitJs;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.CheckBox SaveEamilAddress;
    protected global::System.Web.UI.WebControls.TextBox txtBody;
    protected global::System.Web.UI.WebControls.TextBox txtSubject;
    protected global::System.Web.UI.WebControls.TextBox txtToMail;
}
