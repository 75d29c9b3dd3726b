public partial class user_other_Generalize
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtGener;
    protected global::System.Web.UI.WebControls.Literal LitInter;
    protected global::System.Web.UI.WebControls.Literal LitPoint;
}
