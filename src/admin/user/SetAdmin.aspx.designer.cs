public partial class admin_user_SetAdmin
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord;
    protected global::System.Web.UI.WebControls.TextBox txtPassWord2;
    protected global::System.Web.UI.WebControls.Literal Literal1;
    protected global::System.Web.UI.WebControls.TextBox txtTrueName;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.DropDownList DropPowerGroup;
    protected global::System.Web.UI.WebControls.RadioButtonList RadIsCustom;
    protected global::System.Web.UI.WebControls.RadioButtonList radAddGroup;
    protected global::System.Web.UI.WebControls.RadioButtonList RadIsMyData;
    protected global::System.Web.UI.WebControls.RadioButtonList IsLogin;
    protected global::System.Web.UI.WebControls.TextBox txtPortrait;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioSex;
    protected global::System.Web.UI.WebControls.TextBox txtBirthday;
    protected global::System.Web.UI.WebControls.TextBox txtNumber;
    protected global::System.Web.UI.WebControls.TextBox txtWorkTel;
    protected global::System.Web.UI.WebControls.TextBox txtFax;
    protected global::System.Web.UI.WebControls.TextBox txtMobile;
    protected global::System.Web.UI.WebControls.TextBox txtAddress;
    protected global::System.Web.UI.WebControls.TextBox txtZipcode;
    protected global::System.Web.UI.WebControls.DropDownList DropEducation;
    protected global::System.Web.UI.WebControls.TextBox txtPositional;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioPost;
    protected global::System.Web.UI.WebControls.Button Button1;
}
