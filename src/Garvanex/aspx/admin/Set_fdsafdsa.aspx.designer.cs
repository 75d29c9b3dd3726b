public partial class Garvanex_aspx_admin_Set_fdsafdsa
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.Literal LitModelName;
    protected global::System.Web.UI.WebControls.Literal LitSetName;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Col;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Col_Id;
    protected global::System.Web.UI.WebControls.Image P_Go;
}
