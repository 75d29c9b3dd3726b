public partial class user_exam_showresult
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName2;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitItemName;
    protected global::System.Web.UI.WebControls.Literal LitHtml;
}
