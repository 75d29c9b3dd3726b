public partial class Garvanex_aspx_admin_Set_Photo
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Literal LitSetName;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Author;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Image_Text;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsComment;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsFocus;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsHeader;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsRecommend;
    protected global::System.Web.UI.WebControls.CheckBox ObriLin_IsTop;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_JianJie;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Name;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Pic;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Pic_small;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Source;
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Start;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Tag;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.WebControls.ListBox ObriLin_Image;
}
