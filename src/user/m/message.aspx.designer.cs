public partial class user_m_message
{
    protected global::System.Web.UI.WebControls.Repeater RepFavorite;
}
