public partial class user_other_ShowNotandum
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.Literal LitTitle;
    protected global::System.Web.UI.WebControls.Literal LitDate;
    protected global::System.Web.UI.WebControls.Literal LitAddTime;
    protected global::System.Web.UI.WebControls.Literal LitContent;
}
