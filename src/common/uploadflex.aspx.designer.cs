public partial class common_uploadflex
{
    protected global::System.Web.UI.HtmlControls.HtmlInputFile File1;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
