/*
 * Builds the comment box for a piece of content. It exposes B_User and B_Comment to client script
 * through AjaxPro, reads the site and site-user settings and the login state, and on the first
 * load copies the ModelId, ColId and InfoId query values into text boxes for the client. It then
 * shows either the comment form, through _Load, or the login panel. It also sets up the
 * verification images and a login script whose password handling depends on IsBbsLogin.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using System.Text;

public partial class common_Comment : System.Web.UI.Page
{
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();

    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    int ModelId = 0;
    int ColId = 0;
    int InfoId = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();

        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_User));
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Comment));


        modelSiteUser = bllSiteUser.GetModel();
        modelSite = bllSite.GetModel();
        // modelUser stays null for visitors who are not logged in, and the visibility choice below
        // tests that null.
        if (bllUser.IsLogin())
            modelUser = bllUser.GetLoginModel();
        else
            modelUser = null;

        // A missing, non-numeric or out-of-range value leaves the id at 0 because the parse
        // exception is swallowed; ColId and InfoId behave the same way.
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try { ColId = int.Parse(Request.QueryString["ColId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try { InfoId = int.Parse(Request.QueryString["InfoId"]); }
            catch { }
        }

        if (!this.IsPostBack)
        {
            txtModelId.Text = ModelId.ToString();
            txtColId.Text = ColId.ToString();
            txtInfoId.Text = InfoId.ToString();

            txtEditorType.Text = modelSiteUser.EditorType;
            CssName.Attributes.Add("href", Param.ApplicationRootPath+"/common/css/comment.css");

            string EditorString = modelSite.Editor;
            switch (EditorString)
            {
                case "fckeditor":
                    // Only the "fckeditor" setting hides the plain ObriLin_Content element; any
                    // other editor value leaves it visible.
                    ObriLin_Content.Style.Add("display", "none");
                    break;
            }

            // The returned string holds script and markup separated by '☂'. Index 0 goes to LitJs
            // and index 1 to LitContent, so a string without that separator makes the second Split
            // throw.
            string Code = B_Common.getEditorJianJieHTML("ObriLin_Content", "100%", "150px", "user|200");
            LitJs.Text = Code.Split('☂')[0];
            LitContent.Text = Code.Split('☂')[1];

            txtEditor.Text = modelSite.Editor;

            // The comment form is shown when a user is logged in or anonymous comments are
            // allowed; otherwise the login panel replaces it.
            if (modelUser != null)
            {              
                _Load();
            }             
            else
            {
                if (modelSiteUser.IsAnonymityComment == true)
                    _Load();
                else
                {
                    // An empty display value clears the inline hiding, so the panel falls back to
                    // its default display.
                    UserLogin.Style.Value = "display:";
                    AddComment.Style.Value = "display:none";
                    // This is the code image of the login panel; its DivCode container is hidden
                    // again when IsLoginVer is false.
                    imgVerify.ImageUrl = Param.ApplicationRootPath + "/common/logincode.aspx?"; ;
                    if (modelSiteUser.IsLoginVer == false)
                        DivCode.Attributes.Add("style", "display:none");
                }
            }

            // The comment verification image is set up regardless of which panel was chosen above.
            if (modelSiteUser.IsCommentVer == true)
                imgVerify2.ImageUrl = Param.ApplicationRootPath + "/common/logincode.aspx?";
            else
                CommentVer.Visible = false;


            System.Text.StringBuilder sb = new StringBuilder();           
            // When IsBbsLogin is false, the click handler replaces the password field's value with
            // its $.md5 hash before calling CommentUserLogin; otherwise the value is passed
            // unchanged.
            if (modelSite.IsBbsLogin == false)
            {
                sb.AppendLine("<script type=\"text/javascript\">");
                sb.AppendLine("$(function () {");
                sb.AppendLine("$(\"#Button2\").click(function () {");
                sb.AppendLine("$(\"#txtCommentPassWord\").val($.md5($('#txtCommentPassWord').val()));");
                sb.AppendLine("CommentUserLogin();");
                sb.AppendLine("});");
                sb.AppendLine("})");
                sb.AppendLine("</script>");
            }
            else
            {
                sb.AppendLine("<script type=\"text/javascript\">");
                sb.AppendLine("$(function () {");
                sb.AppendLine("$(\"#Button2\").click(function () {");
                sb.AppendLine("CommentUserLogin();");
                sb.AppendLine("});");
                sb.AppendLine("})");
                sb.AppendLine("</script>");
            }

            LitMd5Pwd.Text = sb.ToString();

        }

    }
    /// <summary>
    /// Shows the comment form in place of the login panel and keeps only the editor panel that
    /// matches EditorType: "ubb" keeps Ubb, "html" keeps Html and "text" keeps Text. Any other
    /// value leaves all three visible, and ToLower needs EditorType to be non-null.
    /// </summary>
    void _Load()
    {
       
            UserLogin.Visible = false;
            AddComment.Style.Value = "display:";
      
        switch (modelSiteUser.EditorType.ToLower())
        {
            case "ubb":
                Text.Visible = false;
                Html.Visible = false;
                break;
            case "html":
                Text.Visible = false;
                Ubb.Visible = false;
                break;
            case "text":
                Ubb.Visible = false;
                Html.Visible = false;
                break;
        }
    }
}
