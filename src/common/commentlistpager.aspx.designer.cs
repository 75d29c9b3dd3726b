public partial class common_commentlistpager
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal ObriLin_LitPage;
    protected global::System.Web.UI.HtmlControls.HtmlLink PagerCssName;
    protected global::System.Web.UI.WebControls.Repeater RepCommentList;
}
