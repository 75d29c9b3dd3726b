/*
 * Mobile member home page. Inside the WeiXin browser it first runs the WeiXin login check for the
 * current URL. It then checks the site login and loads the site and member models. On first load
 * it shows the avatar, nickname, balance, integral and group name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
using D.OAuth;

public partial class user_m_main : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Function.IsWeiXin2()) h.ExistsLogin(this.Request.Url.ToString());

        bllUser.CheckIsLogin(); modelSite = bllSite.GetModel(); modelUser = bllUser.GetLoginModel();

        if (!this.Page.IsPostBack)
        {
            this.Page.Title = "用户中心-" + modelSite.SiteName;

            string userFacePath = modelUser.UserFace;
            // A name without "/" refers to a built-in avatar, so "1.gif" becomes root +
            // "/user/images/userface/1.gif". A relative path goes under the upload folder, and an
            // address starting with "http" is used unchanged.
            if (userFacePath.IndexOf("/") == -1)
            {
                userFacePath = D.Common.Param.ApplicationRootPath + "/user/images/userface/" + userFacePath;
            }
            else
            {
                if (!userFacePath.StartsWith("http"))
                {
                    userFacePath = D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/userface/" + userFacePath;
                }
            }
            UserFace.ImageUrl = userFacePath;

            LitNickName.Text = modelUser.NickName;

            // The balance is shown with two decimals, so 5 displays as "5.00".
            LitMoney.Text = modelUser.Money.ToString("0.00");

            LitOrder.Text = modelUser.Integral.ToString();

            // The group is looked up by the member's UserGroupId to show its name.
            modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
            LitUserGroupName.Text = modelUserGroup.GroupName;
        }
    }

    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();
    private D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper();
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();

    private B_Create bllCreate = new B_Create();

    private B_UserGroup bllUserGroup = new B_UserGroup();
    private M_UserGroup modelUserGroup = new M_UserGroup();
}
