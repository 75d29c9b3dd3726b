public partial class user_m_msg
{
    protected global::System.Web.UI.WebControls.Literal LitTitle;
}
