public partial class Garvanex_aspx_admin_Set_Soft
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Literal LitSetName;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Author;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Content;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_DecompressPassword;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_DemoUrl;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsComment;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsFocus;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsHeader;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsRecommend;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsTop;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Name;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Pic;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Pic_small;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_SoftLanguage;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_SoftLicence;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_SoftProperty;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_SoftSize;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_SoftSource;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_SoftStart;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_SoftUnit;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_SoftUrl;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_SoftUrl_Text;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_SoftVersion;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Softos;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
