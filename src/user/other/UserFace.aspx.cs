/*
 * Shows the logged-in user's avatar and lets them replace it. Page_Load runs on every request to
 * check login and load the user and site records into fields. On first load only, it sets up the
 * upload button by group permission, then resolves and sizes the current image. Button2_Click
 * relies on those fields, which ASP.NET fills in Page_Load before the click handler runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class user_other_UserFace : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    B_UserGroup bllUserGroup = new B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();

    B_Site bllSite = new B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        modelSite = bllSite.GetModel();

        if (!Page.IsPostBack)
        {
            modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
            // Only an IsUserFace permission value of "1" shows the upload button; its dialog
            // writes the chosen path back into txtUserFace via ControlId.
            if (bllUserGroup.GroupPower("IsUserFace", 0, modelUserGroup.GroupPower) != "1")
                UploadUserFace.Visible = false;
            else
                UploadUserFace.Attributes.Add("onclick", "WinOpenLhgDialog('上传头像','" + D.Common.Param.ApplicationRootPath + "/user/common/uploadpic.aspx?ControlId=txtUserFace',600,280,'user')");

            txtUserFace.Attributes.Add("readonly", "true");

            this.CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            string UserFaceUrl = modelUser.UserFace;
            // A value with a slash and no http prefix is an uploaded file, so "a/b.jpg" becomes
            // root/UploadFolder/userface/a/b.jpg; a value without a slash is a built-in face; http
            // URLs stay unchanged.
            if (UserFaceUrl.IndexOf("/") != -1 && !UserFaceUrl.StartsWith("http"))
            {
                UserFaceUrl = D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/userface/" + UserFaceUrl;
            }
            else if (UserFaceUrl.IndexOf("/") == -1)
            {
                UserFaceUrl = D.Common.Param.ApplicationRootPath + "/user/images/userface/" + UserFaceUrl;
            }
            // If the file is missing or the URL is http, MapPath or FromFile throws; the empty
            // catch keeps the control's default size, and the URL is still set below.
            try
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath(UserFaceUrl)))
                {
                    System.Drawing.Size size = new System.Drawing.Size();
                    size = D.BLL.B_UpLoadPic.NewSize(180, 220, img.Width, img.Height);
                    UserFace.Width = size.Width;
                    UserFace.Height = size.Height;
                }
            }
            catch { }
            UserFace.ImageUrl = UserFaceUrl;
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        string UserFace = txtUserFace.Text;
        if (UserFace.Length == 0)
            D.Common.Function.UserMsg(0, "<li>请选择您的头像</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        string OldFilaName = modelUser.UserFace;
        // Only uploaded faces are deleted; built-in names without a slash, paths containing "..",
        // and http URLs are left in place.
        if (OldFilaName.IndexOf("/") != -1 && OldFilaName.IndexOf("..") == -1 && !OldFilaName.StartsWith("http"))
        {
            string FilePath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/userface/" + OldFilaName);
            if (System.IO.File.Exists(FilePath))
                System.IO.File.Delete(FilePath);
        }

        bllUser.UpdateUserFace(modelUser.UserId, UserFace);

        D.Common.Function.UserMsg(1, "<li>成功修改头像</li><li><a href='Welcome.aspx'>返回后台首页</a></li>");
    }
}
