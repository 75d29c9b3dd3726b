/*
 * Lets an administrator edit the site-wide prompt texts held in one M_SiteTitle record. On first
 * load ShowInfo reads the record and fills each text box, passing the stored text through Decode.
 * The save button copies every box back through Encode and hands the model to SetSite. Because the
 * two directions mirror each other, a saved text reloads as it was typed. Page is the only value
 * kept without encoding, and it is trimmed on save.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;
public partial class admin_site_siteTitle : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_SiteTitle bllSiteTitle = new B_SiteTitle();
    M_SiteTitle modelSiteTitle = new M_SiteTitle();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        // On postback the boxes hold the administrator's edits, so ShowInfo runs only on first
        // load; running it again would overwrite them with the stored values.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            ShowInfo();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // On postback this model is the fresh instance created with the page and is not loaded
        // from storage. SetSite therefore receives only the values assigned below, plus whatever
        // defaults M_SiteTitle has.
        modelSiteTitle.ReadInfoNoUserGroup=D.Common.Function.Encode(txtReadInfoNoUserGroup.Text);
        modelSiteTitle.DownFileNoUserGroup=D.Common.Function.Encode(txtDownFileNoUserGroup.Text);
        modelSiteTitle.ReadInfoNoLogin=D.Common.Function.Encode(txtReadInfoNoLogin.Text);
        modelSiteTitle.DownFileNoLogin =D.Common.Function.Encode(txtDownFileNoLogin.Text);
        modelSiteTitle.ExpireReadInfoNum =D.Common.Function.Encode(txtExpireReadInfoNum.Text);
        modelSiteTitle.ExpireDownFileNum =D.Common.Function.Encode(txtExpireDownFileNum.Text);
        modelSiteTitle.ExpireDayReadInfoNum=D.Common.Function.Encode(txtExpireDayReadInfoNum.Text);
        modelSiteTitle.ExpireDayDownFileNum =D.Common.Function.Encode(txtExpireDayDownFileNum.Text);
        modelSiteTitle.ReadInfoNoExpire=D.Common.Function.Encode(txtReadInfoNoExpire.Text);
        modelSiteTitle.DownFileNoExpire =D.Common.Function.Encode(txtDownFileNoExpire.Text);
        modelSiteTitle.ReadInfoNoPoint=D.Common.Function.Encode(txtReadInfoNoPoint.Text);
        modelSiteTitle.DownFileNoPoint =D.Common.Function.Encode(txtDownFileNoPoint.Text);
        // Page is the only field saved without Encode, and ShowInfo reads it back without Decode,
        // so the two stay consistent.
        modelSiteTitle.Page = txtPage.Text.Trim();
        modelSiteTitle.ReadMyselfinfo = D.Common.Function.Encode(txtReadMyselfInfo.Text);
        modelSiteTitle.DownMyselfFile = D.Common.Function.Encode(txtDownMyselfFile.Text);
        bllSiteTitle.SetSite(modelSiteTitle);
        // AdminMsg receives 1 and an HTML list holding the success text and a link back to this
        // page.
        D.Common.Function.AdminMsg(1, "<li>成功设置全站提示内容</li><li><a href='site/SiteTitle.aspx'>返回用户参数设置页面</a></li>");
    }
    /// <summary>
    /// 将得到的数据显示到界面上
    /// </summary>
    private void ShowInfo()
    {

        modelSiteTitle = bllSiteTitle.GetModel();
        txtReadInfoNoUserGroup.Text = D.Common.Function.Decode(modelSiteTitle.ReadInfoNoUserGroup);
        txtDownFileNoUserGroup.Text = D.Common.Function.Decode(modelSiteTitle.DownFileNoUserGroup);
        txtReadInfoNoLogin.Text =D.Common.Function.Decode(modelSiteTitle.ReadInfoNoLogin);
        txtDownFileNoLogin.Text =D.Common.Function.Decode(modelSiteTitle.DownFileNoLogin);
        txtExpireReadInfoNum.Text =D.Common.Function.Decode(modelSiteTitle.ExpireReadInfoNum);
        txtExpireDownFileNum.Text =D.Common.Function.Decode(modelSiteTitle.ExpireDownFileNum);
        txtExpireDayReadInfoNum.Text =D.Common.Function.Decode(modelSiteTitle.ExpireDayReadInfoNum);
        txtExpireDayDownFileNum.Text =D.Common.Function.Decode(modelSiteTitle.ExpireDayDownFileNum);
        txtReadInfoNoExpire.Text =D.Common.Function.Decode(modelSiteTitle.ReadInfoNoExpire);
        txtDownFileNoExpire.Text =D.Common.Function.Decode(modelSiteTitle.DownFileNoExpire);
        txtReadInfoNoPoint.Text =D.Common.Function.Decode(modelSiteTitle.ReadInfoNoPoint);
        txtDownFileNoPoint.Text =D.Common.Function.Decode(modelSiteTitle.DownFileNoPoint);
        txtPage.Text = modelSiteTitle.Page;
        txtReadMyselfInfo.Text = D.Common.Function.Decode(modelSiteTitle.ReadMyselfinfo);
        txtDownMyselfFile.Text = D.Common.Function.Decode(modelSiteTitle.DownMyselfFile);
    }
 
}
