/*
 * Adds a favorite link for the logged-in user, with the url and title prefilled from the query
 * string. On first load Page_Load shows either the form table Tab1 or the message table Tab2,
 * depending on the login and on the Collection power of the user's group. Button1_Click repeats
 * the same checks before saving, then writes a script that alerts and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_other_UserFavorite : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    string url = string.Empty;
    string title = string.Empty;
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    D.BLL.B_UserFavorite bllUserFavorite = new D.BLL.B_UserFavorite();
    D.Model.M_UserFavorite modelUserFavorite = new D.Model.M_UserFavorite();

    protected void Page_Load(object sender, EventArgs e)
    {
        // No-store keeps the browser from showing a cached copy, so each visit is rendered with
        // the current permission and count.
        Response.Cache.SetNoStore();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            if (bllUser.IsLogin())
                Tab2.Style.Value = "display:none";
            else
            {
                LitMsg.Text = "请登录后使用";
                Tab1.Style.Value = "display:none";
                return;
            }
            modelUser = bllUser.GetLoginModel();
            modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
            // The Collection value decides access: -1 refuses, 0 sets no limit, and any other
            // number is the maximum count of favorites.
            string GroupPowerValue = bllUserGroup.GroupPower("Collection", 0, modelUserGroup.GroupPower);
            if (GroupPowerValue == "-1")
            {
                Tab1.Style.Value = "display:none";
                Tab2.Style.Value = "display:";
                LitMsg.Text = "您所在用户组无收藏权限";
                return;
            }
            else if (GroupPowerValue != "0")
            {
                DataTable dt = bllUserFavorite.GetAll(modelUser.UserId);
                // For example, with a limit of 20, a user who has stored 20 favorites gets the
                // message instead of the form, while one with 19 gets the form.
                if (dt.Rows.Count >= int.Parse(GroupPowerValue))
                {
                    Tab1.Style.Value = "display:none";
                    Tab2.Style.Value = "display:";
                    LitMsg.Text = "您收藏的信息已经达到了您所在用户组限制";
                    return;
                }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["url"]))
            {
                try
                {
                    url = Request.QueryString["url"];
                }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["title"]))
            {
                try
                {
                    title = Request.QueryString["title"];
                }
                catch { }
            }
            txtUrl.Text = url;
            txtTitle.Text = title;
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        // The checks are repeated because a postback skips the first-load branch of Page_Load;
        // failing any of them just returns without a message.
        if (!bllUser.IsLogin())
            return;
        modelUser = bllUser.GetLoginModel();
        modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
        string GroupPowerValue = bllUserGroup.GroupPower("Collection", 0, modelUserGroup.GroupPower);
        if (GroupPowerValue == "-1" || (GroupPowerValue != "0" && bllUserFavorite.GetAll(modelUser.UserId).Rows.Count >= int.Parse(GroupPowerValue)))
            return;
        modelUserFavorite.UserId = modelUser.UserId;
        // Url and title are stored through Encode; the url is trimmed and the title is not.
        modelUserFavorite.url = D.Common.Function.Encode(txtUrl.Text.Trim());
        modelUserFavorite.title = D.Common.Function.Encode(txtTitle.Text);
        modelUserFavorite.AddTime = DateTime.Now;
        modelUserFavorite.UpdatTime = DateTime.Now;
        bllUserFavorite.Add(modelUserFavorite);
        Response.Write("<script language=javascript>alert('成功收藏信息');window.close();</script>");
        // Ending the response stops the rest of the page from rendering after the script.
        Response.End();
    }
}
