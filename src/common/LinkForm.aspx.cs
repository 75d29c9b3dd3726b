/*
 * Accepts a friendly-link application posted from a form. Page_Load refuses when OpenLink is off
 * in the site-user settings. GetIsOk then checks the site name, URL and verification code. After
 * these checks the posted name, URL, description and logo are copied into an M_Link, stored by
 * B_Link.Add, and a success message links back to the site root. Each refusal is reported through
 * Function.UserMsg with 0, and success with 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using D.BLL;

public partial class common_LinkForm : System.Web.UI.Page
{
    B_Link bllLink = new B_Link();
    M_Link modelLink = new M_Link();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_SiteUser bllSiteUser = new B_SiteUser();

    protected void Page_Load(object sender, EventArgs e)
    {
        modelSiteUser = bllSiteUser.GetModel();

        if (modelSiteUser.OpenLink == false)
            Function.UserMsg(0, "<li>本网站不提供友情链接申请</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");
        GetIsOk();
        string sitename = string.Empty;
        if (!string.IsNullOrEmpty(Request.Form["ObriLin_SiteName"]))
        {
            try { sitename = Request.Form["ObriLin_SiteName"]; }
            catch { }
        }
        string sitelink = string.Empty;
        if (!string.IsNullOrEmpty(Request.Form["ObriLin_Url"]))
        {
            try { sitelink = Request.Form["ObriLin_Url"]; }
            catch { }
        }
        string siteinfo = string.Empty;
        if (!string.IsNullOrEmpty(Request.Form["ObriLin_Info"]))
        {
            try { siteinfo = Request.Form["ObriLin_Info"]; }
            catch { }
        }
        string sitelogo = string.Empty;
        if (!string.IsNullOrEmpty(Request.Form["ObriLin_Logo"]))
        {
            try { sitelogo = Request.Form["ObriLin_Logo"]; }
            catch { }
        }

        // Optional fields that were not posted stay empty strings and never become null.
        modelLink.SiteName = sitename;
        modelLink.Url = sitelink;
        modelLink.Info = siteinfo;
        // Every new application gets fixed values: order 0, link type 1, not recommended and
        // status 1, with both times set to the current time.
        modelLink.OrderId = 0;
        modelLink.Linktype = 1;
        modelLink.LogoUrl = sitelogo;
        modelLink.IsRecommend = false;
        modelLink.Status = 1;
        modelLink.AddTime = System.DateTime.Now;
        modelLink.UpdateTime = System.DateTime.Now;
        bllLink.Add(modelLink);
        Function.UserMsg(1, "<li>成功申请友情链接</li><li><a href='" + Param.ApplicationRootPath + "/'>返回网站首页</a></li>");
    }

    /// <summary>
    /// The checks run in a fixed order: name, URL, presence of Session["Code"], a non-empty
    /// submitted code, and then the code itself.
    /// </summary>
    void GetIsOk()
    {
        if (Request.Form["ObriLin_SiteName"] == null || Request.Form["ObriLin_SiteName"].ToString().Length == 0)
            Function.UserMsg(0, "<li>网站名称不能够为空</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");

        if (Request.Form["ObriLin_Url"] == null || Request.Form["ObriLin_Url"].ToString().Length == 0)
            Function.UserMsg(0, "<li>网站URL不能够为空</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");

        // Session["Code"] is filled by code.aspx when it draws the verification image; this
        // catches a session that holds no code.
        if (System.Web.HttpContext.Current.Session["Code"] == null)
            Function.UserMsg(0, "<li>验证码失效</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");

        string usercode = string.Empty;
        if (!string.IsNullOrEmpty(Request.Form["ObriLin_Code"]))
        {
            try { usercode = Request.Form["ObriLin_Code"]; }
            catch { }
        }
        if (usercode.Length == 0)
            Function.UserMsg(0, "<li>请输入验证码</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");

        // The input is lower-cased and passed through the same Function.Encrypt(..., 0) call that
        // code.aspx applied to the generated code, and the two results are compared as strings.
        if (Function.Encrypt(usercode.ToLower(), 0) != System.Web.HttpContext.Current.Session["Code"].ToString())
            Function.UserMsg(0, "<li>验证码输入错误</li><li><a href='javascript:window.history.back(-1)'>返回上一步</a></li>");

    }
}
