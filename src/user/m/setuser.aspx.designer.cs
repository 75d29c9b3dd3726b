public partial class user_m_setuser
{
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_RealName;
    protected global::System.Web.UI.WebControls.RadioButtonList ObriLin_Sex;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Birthday;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Certificate;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_CerTificateCode;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Province;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_City;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Area;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Address;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_PostCode;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Tel;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_HomePage;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_QQ;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
