public partial class user_Left
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TreeView TreeInfoModel;
    protected global::System.Web.UI.WebControls.Literal UserData;
}
