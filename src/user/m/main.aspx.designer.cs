public partial class user_m_main
{
    protected global::System.Web.UI.WebControls.Literal LitMoney;
    protected global::System.Web.UI.WebControls.Literal LitNickName;
    protected global::System.Web.UI.WebControls.Literal LitOrder;
    protected global::System.Web.UI.WebControls.Literal LitUserGroupName;
    protected global::System.Web.UI.WebControls.Image UserFace;
}
