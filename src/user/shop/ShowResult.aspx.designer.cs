public partial class user_shop_ShowResult
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image Image1;
    protected global::System.Web.UI.WebControls.Literal LitInfo;
    protected global::System.Web.UI.WebControls.Literal LitMoney;
    protected global::System.Web.UI.WebControls.Literal LitOrderNum;
    protected global::System.Web.UI.WebControls.Literal LitResult;
}
