public partial class user_other_UserFace
{
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.WebControls.Image P_Go;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton UploadUserFace;
    protected global::System.Web.UI.WebControls.Image UserFace;
    protected global::System.Web.UI.WebControls.TextBox txtUserFace;
}
