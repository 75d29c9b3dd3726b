public partial class common_Comment
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl AddComment;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl CommentVer;
    protected global::System.Web.UI.HtmlControls.HtmlLink CssName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivCode;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Html;
    protected global::System.Web.UI.WebControls.Literal LitContent;
    protected global::System.Web.UI.WebControls.Literal LitJs;
    protected global::System.Web.UI.WebControls.Literal LitMd5Pwd;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea ObriLin_Content;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Text;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Ubb;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl UserLogin;
    protected global::System.Web.UI.WebControls.Image imgVerify;
    protected global::System.Web.UI.WebControls.Image imgVerify2;
    protected global::System.Web.UI.WebControls.TextBox txtColId;
    protected global::System.Web.UI.WebControls.TextBox txtEditor;
    protected global::System.Web.UI.WebControls.TextBox txtEditorType;
    protected global::System.Web.UI.WebControls.TextBox txtInfoId;
    protected global::System.Web.UI.WebControls.TextBox txtModelId;
}
