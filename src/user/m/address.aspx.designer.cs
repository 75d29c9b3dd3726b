public partial class user_m_address
{
    protected global::System.Web.UI.WebControls.Repeater RepAddress;
}
