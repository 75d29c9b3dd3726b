public partial class user_m_setaddress
{
    protected global::System.Web.UI.WebControls.DropDownList DropArea;
    protected global::System.Web.UI.WebControls.DropDownList DropCity;
    protected global::System.Web.UI.WebControls.DropDownList DropProvince;
    protected global::System.Web.UI.WebControls.TextBox txtAddress;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtTel;
}
