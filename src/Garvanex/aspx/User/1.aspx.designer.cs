public partial class Garvanex_aspx_User_1
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Address;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Area;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Birthday;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_CerTificateCode;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Certificate;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_City;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_HomePage;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_MSN;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Mobile;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_PostCode;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Province;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_QQ;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_RealName;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_SelfIntro;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Sex;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Tel;
    protected global::System.Web.UI.WebControls.CheckBoxList ObriLin_UserFavor;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
