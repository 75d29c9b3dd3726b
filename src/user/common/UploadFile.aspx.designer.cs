public partial class user_common_UploadFile
{
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
}
