public partial class user_common_BatchUploadImage
{
    protected global::System.Web.UI.WebControls.CheckBox WaterMark;
    protected global::System.Web.UI.WebControls.CheckBox NewSize;
    protected global::System.Web.UI.WebControls.CheckBox Fastness;
    protected global::System.Web.UI.WebControls.RadioButton newsize1;
    protected global::System.Web.UI.WebControls.TextBox txtBiLi;
    protected global::System.Web.UI.WebControls.RadioButton newsize2;
    protected global::System.Web.UI.WebControls.TextBox txtWidth;
    protected global::System.Web.UI.WebControls.TextBox txtHeight;
    protected global::System.Web.UI.WebControls.TextBox FilePicPath;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
