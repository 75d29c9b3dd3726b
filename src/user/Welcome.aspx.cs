/*
 * Renders the user's welcome page after a login check. It shows a header row with a greeting, the
 * login count, the points grade and a progress bar towards the next grade, then profile details
 * and short lists of friends, inbox messages, notes and notices. On first load the grade is looked
 * up from the group's "UserGrade" power and the user's Integral, and the header HTML is built by
 * hand. The bind methods then fill their repeaters. All four list binds share one Pager, and each
 * sets its table and paging fields before fetching page 1 with 7 rows. A calendar handler
 * highlights today.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_Welcome : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    /// <summary>
    /// One Pager is shared by every bind method, so each call overwrites the settings the previous
    /// one left.
    /// </summary>
    D.Common.Pager page = new D.Common.Pager();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.BLL.B_UserGrade bllUserGrade = new D.BLL.B_UserGrade();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_UpLoadPic bllUploadPic = new D.BLL.B_UpLoadPic();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        modelSiteUser = bllSiteUser.GetModel();
        modelSite = bllSite.GetModel();
        if (modelUser == null)
        {
            D.Common.Function.UserMsg(0, "<li>登录失效，请重新登录</li><li><a href='Login.aspx'>重新登录</a> <a href='" + D.Common.Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
        }
        if (!Page.IsPostBack)
        {
            // GetCssName may return null; the ?? keeps the href attribute an empty string instead.
            CssName.Attributes.Add("href", D.BLL.B_User.GetCssName(modelUser) ?? string.Empty);
            modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
            // Both grade lookups use the same grade set number from the group power string, so the
            // current and next grade come from one scale.
            DataRow modelGrade = bllUserGrade.GetGrade(int.Parse(bllUserGroup.GroupPower("UserGrade", 0, modelUserGroup.GroupPower)), modelUser.Integral);
            DataRow modelNextGrade = bllUserGrade.GetNextGrade(int.Parse(bllUserGroup.GroupPower("UserGrade", 0, modelUserGroup.GroupPower)), modelUser.Integral);
            int NextPower = int.Parse(modelNextGrade["Integral"].ToString());//下一个等级
            int NowPower = int.Parse(modelGrade["Integral"].ToString());//当前等级
            // Gives the percentage of the way from the current grade threshold to the next,
            // truncated by integer division. Thresholds 100 and 300 with 150 points give
            // (50*100)/200 = 25, which becomes the width of the green bar below.
            int Num = ((modelUser.Integral - NowPower) * 100) / (NextPower - NowPower);

            StringBuilder sb = new StringBuilder();
            sb.Append("<table cellpadding=\"2\" cellspacing=\"1\" border=\"0\"><tr>");
            sb.Append("<td>" + bllCommon.TimerStr() + ",<b>" + modelUser.NickName + "</b></td>");
            sb.Append("<td>您是第[ <font color=\"#2a7aca\">" + modelUser.LoginNum + "</font> ]次登录</td>");
            sb.Append("<td>积分等级：[ <font color=\"#2a7aca\">" + modelGrade["Name"].ToString() + "</font> ]</td>");
            sb.Append("<td><img src=\"images/grade/" + modelGrade["Image"].ToString() + "\" border=\"0\" align=\"absmiddle\"></td>");
            sb.Append("<td>升级进度：</td>");
            sb.Append("<td><span style=\"padding-left:10px;float:left;width:220px;line-height:20px;\"><span style=\"float:left;background-color: #ffffff;width:100%;height:5px;font-size:0px;border: 1px solid #C0C0C0;padding:1px\"><span style=\"float:left;background-color: #009933;width:" + (Num) + "%;height:5px;font-size:0px\"></span></span></span></td>");
            sb.Append("<td></td>");
            sb.Append("</tr></table>");
            LitUserInfo.Text = sb.ToString();
            // These helpers read modelUser, modelUserGroup, modelSite and modelSiteUser, so they
            // must run after those fields are loaded above.
            UserBaseInfo();
            RepInfoListBind();
            FriendBind();
            MessageBind();
            NotandumBind();
            NoticeBind();
        }
    }

    //用户信息
    private void UserBaseInfo()
    {
        string UserFaceFile = modelUser.UserFace;
        // A face value containing a slash is treated as an uploaded file under the site upload
        // folder's userface directory. A bare file name points at the built-in
        // user/images/userface set.
        if (UserFaceFile.IndexOf("/") != -1)
        {
            UserFaceFile = D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/userface/" + UserFaceFile;
        }
        else
        {
            UserFaceFile = D.Common.Param.ApplicationRootPath + "/user/images/userface/" + UserFaceFile;
        }
        // If the file is missing or cannot be read as an image, the empty catch leaves the
        // control's size unset, and the URL below is still assigned.
        try
        {
            System.Drawing.Image img = System.Drawing.Image.FromFile(Server.MapPath(UserFaceFile));
            System.Drawing.Size size = new System.Drawing.Size();
            // The image is loaded only to read its dimensions, which NewSize turns into a display
            // size for a 180 by 220 box. It is disposed straight after, so the file is not held
            // open.
            size = D.BLL.B_UpLoadPic.NewSize(180, 220, img.Width, img.Height);
            img.Dispose();
            UserFace.Width = size.Width;
            UserFace.Height = size.Height;
        }
        catch
        {
        }
        UserFace.ImageUrl = UserFaceFile;

        LitRegTime.Text = modelUser.RegTime.ToShortDateString();
        LitUserGroup.Text = "<font color=\"#2a7aca\">" + modelUserGroup.GroupName + "</font>";
        LitIntegral.Text = modelUser.Integral.ToString() + "分";
        LitPointUnit.Text = modelSiteUser.PointName;
        LitPoint.Text = modelUser.Point.ToString() + modelSiteUser.PointUnit;
        LitMoney.Text = modelUser.Money.ToString() + "元";
        // An expiry already in the past shows a red no-validity label instead of a date.
        if (modelUser.Expire < DateTime.Now)
        {
            LitExpire.Text = "<font color='red'>无有效期</font>";
        }
        else
        {
            LitExpire.Text = modelUser.Expire.ToShortDateString();
        }
    }

    //好友
    private void FriendBind()
    {
        string strWhere = "UserId[Integer](=)" + modelUser.UserId;
        // The where string is built before tableName is set. Conditions take the
        // Field[Type](op)value form, so user 42 gives UserId[Integer](=)42.
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_UserFriend";
        page.Id = "Id";
        page.pageSize = 7;
        page.pageIndex = 1;
        this.RepFriend.DataSource = page.GetPage(dt);
        this.RepFriend.DataBind();
    }

    //收件箱
    private void MessageBind()
    {
        // Three conditions are joined with @and;: messages received by this user, not deleted on
        // the receiving side (ReceiveDel 0), and not drafts.
        string strWhere = "ReceiveId[Integer](=)" + modelUser.UserId + "@and;ReceiveDel[Integer](=)0@and;IsDraft[Boolean](=)false";
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Message";
        page.Id = "Id";
        page.pageSize = 7;
        page.pageIndex = 1;
        this.RepMessage.DataSource = page.GetPage(dt);
        this.RepMessage.DataBind();
    }

    //备忘录
    private void NotandumBind()
    {
        string strWhere = "UserId[Integer](=)" + modelUser.UserId;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Notandum";
        page.Id = "Id";
        page.pageSize = 7;
        page.pageIndex = 1;
        this.RepNotandum.DataSource = page.GetPage(dt);
        this.RepNotandum.DataBind();
    }

    //站内公告
    private void NoticeBind()
    {
        string strWhere = "State[Integer](=)3";
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Notice";
        page.Id = "Id";
        page.pageSize = 7;
        // Only this bind sets strOrder, and it runs last in Page_Load, so the earlier lists never
        // pick up this Priority ordering.
        page.strOrder = "Priority desc";
        page.pageIndex = 1;
        this.RepNotice.DataSource = page.GetPage(dt);
        this.RepNotice.DataBind();
    }

    private void RepInfoListBind()
    {
    }

    protected void Calendar1_DayRender(object sender, DayRenderEventArgs e)
    {
        // Today's cell is drawn blue with white text; every other day gets a GhostWhite
        // background.
        if (e.Day.Date == DateTime.Now.Date)
        {
            e.Cell.BackColor = System.Drawing.Color.Blue;
            e.Cell.ForeColor = System.Drawing.Color.White;
        }
        else
        {
            e.Cell.BackColor = System.Drawing.Color.GhostWhite;
        }
    }
}
