public partial class user_m_setface
{
    protected global::System.Web.UI.WebControls.FileUpload ObriLin_ImageText;
    protected global::System.Web.UI.WebControls.Image UserFace;
}
