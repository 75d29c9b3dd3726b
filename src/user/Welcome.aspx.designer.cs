public partial class user_Welcome
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Literal LitExpire;
    protected global::System.Web.UI.WebControls.Literal LitIntegral;
    protected global::System.Web.UI.WebControls.Literal LitMoney;
    protected global::System.Web.UI.WebControls.Literal LitPoint;
    protected global::System.Web.UI.WebControls.Literal LitPointUnit;
    protected global::System.Web.UI.WebControls.Literal LitRegTime;
    protected global::System.Web.UI.WebControls.Literal LitUserGroup;
    protected global::System.Web.UI.WebControls.Literal LitUserInfo;
    protected global::System.Web.UI.WebControls.Image UserFace;
    protected global::System.Web.UI.WebControls.Repeater RepFriend;
    protected global::System.Web.UI.WebControls.Repeater RepMessage;
    protected global::System.Web.UI.WebControls.Repeater RepNotandum;
    protected global::System.Web.UI.WebControls.Repeater RepNotice;
    protected global::System.Web.UI.WebControls.Calendar Calendar1;
}
