/*
 * Confirms a registration link. UserId, UserName and RegConfirm come from the query string, and
 * the user record is loaded by id. The link is accepted only when the Md5By32 forms of the stored
 * RegConfirm and UserName equal the supplied values, ignoring case, and the account status is not
 * Normal. On success the Status and IsEmail columns of D_User are set to 1 and a success message
 * with links is shown, while each failed check redirects to the site domain.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_RegConfirm : System.Web.UI.Page
{
    private int UserId = 0;
    private string UserName = string.Empty;
    private string RegConfirm = string.Empty;

    private D.Model.M_Site modelSite = new D.Model.M_Site();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.BLL.B_Model bllModel = new D.BLL.B_Model();


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!String.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            try
            {
                // A non-numeric UserId is ignored here and leaves the field at 0.
                UserId = int.Parse(Request.QueryString["UserId"]);
            }
            catch
            {
            }
        }
        if (!String.IsNullOrEmpty(Request.QueryString["UserName"]))
        {
            try
            {
                UserName = Request.QueryString["UserName"];
            }
            catch
            {
            }
        }
        if (!String.IsNullOrEmpty(Request.QueryString["RegConfirm"]))
        {
            try
            {
                RegConfirm = Request.QueryString["RegConfirm"];
            }
            catch
            {
            }
        }
        // The site record is loaded first because every rejection below redirects to its Domain.
        modelSite = bllSite.GetModel();
        if (UserId.ToString().Length == 0 || UserName.Length == 0 || RegConfirm.Length == 0)
        {
            Response.Redirect(modelSite.Domain);
        }
        else
        {
            modelUser = bllUser.GetModel(UserId);
            if (modelUser == null)
            {
                Response.Redirect(modelSite.Domain);
            }
            // Both sides are lowercased, so the check ignores case: "AB12" and "ab12" compare
            // equal.
            if (D.Common.Function.Encrypt(modelUser.RegConfirm, (int)D.Common.Enums.EncryptType.Md5By32).ToLower() != RegConfirm.ToLower())
            {
                Response.Redirect(modelSite.Domain);
            }
            if (D.Common.Function.Encrypt(modelUser.UserName, (int)D.Common.Enums.EncryptType.Md5By32).ToLower() != UserName.ToLower())
            {
                Response.Redirect(modelSite.Domain);
            }
            // An account already at Normal status is redirected away, so a repeated visit does not
            // run the updates again.
            if (modelUser.Status == (int)D.Common.Enums.BadOrGood.Normal)
            {
                Response.Redirect(modelSite.Domain);
            }
            // Status and IsEmail are written as two separate single-field updates, each keyed by
            // UserId.
            bllModel.UpdateOneFieldValue("D_User", "Status", "1", "Integer", "UserId", UserId.ToString(), "Integer");
            bllModel.UpdateOneFieldValue("D_User", "IsEmail", "1", "Integer", "UserId", UserId.ToString(), "Integer");
            try
            {
                D.Common.Function.UserMsg(1, "<li>成功验证</li><li><a href='Main.aspx'>登录用户中心</a></li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>", false);
            }
            catch (Exception ex)
            {
                D.Common.Function.UserMsg(1, "<li>" + ex.Message + "</li><li><a href='Main.aspx'>登录用户中心</a></li><li><a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>", false);
            }
        }
    }
}
