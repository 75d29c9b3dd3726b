/*
 * Builds the framed user centre. Mobile browsers are sent to the mobile page, a login is required,
 * and then the top, left and main iframe sources are chosen. The group's "UserIframe" power value
 * picks either the default frame pages or a stored B_UserIframe layout. Local url and lefturl
 * query values can then replace the main and left sources.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_Main : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    string url = string.Empty;
    string lefturl = string.Empty;
    protected int UserId;
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    D.BLL.B_UserIframe bllUserIframe = new D.BLL.B_UserIframe();
    D.Model.M_UserIframe modelUserIframe = new D.Model.M_UserIframe();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (D.Common.Function.IsMobile())
        {
            Response.Redirect("/user/m/main.aspx");
            Response.End();
        }
        modelSite = bllSite.GetModel();
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        UserId = modelUser.UserId;
        this.Page.Title = "用户中心—" + modelSite.SiteName;
        modelUserGroup = bllUserGroup.GetModel(modelUser.UserGroupId);
        if (modelUserGroup == null)
        {
            D.Common.Function.UserMsg(0, "<li>用户组不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        int UserIframeId = 0;
        try
        {
            // A null group or a non-numeric power value throws here; the empty catch leaves
            // UserIframeId at 0, which falls back to the default frames.
            UserIframeId = int.Parse(bllUserGroup.GroupPower("UserIframe", 0, modelUserGroup.GroupPower));
        }
        catch
        {
        }
        if (UserIframeId == 0)
        {
            TopIframe.Attributes.Add("src", "iframe/top.aspx");
            LeftIframe.Attributes.Add("src", "iframe/left.aspx?Id=1");
            InfoFrame.Attributes.Add("src", "welcome.aspx");
        }
        else
        {
            modelUserIframe = bllUserIframe.GetModel(UserIframeId);
            // The top page name is built from the layout id, so id 2 gives iframe/top_2.aspx. The
            // left and right pages come from the stored layout.
            TopIframe.Attributes.Add("src", "iframe/top_" + UserIframeId + ".aspx");
            LeftIframe.Attributes.Add("src", modelUserIframe.LeftUrl);
            InfoFrame.Attributes.Add("src", modelUserIframe.RightUrl);
        }
        if (!string.IsNullOrEmpty(Request.QueryString["url"]))
        {
            try
            {
                // Only values that IsLocalUrl accepts are kept. Anything else, or an exception
                // from the check, leaves url empty, so the frame keeps its earlier source.
                if (D.Common.Function.IsLocalUrl(Request.QueryString["url"]))
                {
                    url = Request.QueryString["url"];
                }
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["lefturl"]))
        {
            try
            {
                if (D.Common.Function.IsLocalUrl(Request.QueryString["lefturl"]))
                {
                    lefturl = Request.QueryString["lefturl"];
                }
            }
            catch { }
        }
        // Applied last, so a valid query value replaces the src chosen by the group layout above.
        if (url.Length > 0)
        {
            InfoFrame.Attributes.Add("src", url);
        }
        if (lefturl.Length > 0)
        {
            LeftIframe.Attributes.Add("src", lefturl);
        }
    }
}
