public partial class user_m_addarticle
{
    protected global::System.Web.UI.WebControls.DropDownList ObriLin_Class;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Title;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Author;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Source;
    protected global::System.Web.UI.WebControls.TextBox ObriLin_Content;
    protected global::System.Web.UI.HtmlControls.HtmlInputFile ObriLin_ImageText;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
}
