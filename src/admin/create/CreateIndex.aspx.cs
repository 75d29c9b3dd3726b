/*
 * Generates the home page for PC or mobile when the site settings allow static pages. With
 * ServerThread 1 it queues the job in B_Create's static fields and redirects to Create.aspx, which
 * starts and displays it; otherwise it builds the page within this request and reports progress
 * directly.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Model;
using D.Common;

public partial class admin_create_CreateIndex : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_AdminLog bllAdminLog = new D.BLL.B_AdminLog();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("CreateIndex");
        // Loaded on every request, postbacks included, because Button1_Click reads ServerThread
        // from it.
        modelSite = bllSite.GetModel();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (!modelSite.IsHtml)
                D.Common.Function.AdminMsg(0, "<li>全站参数设置没有开启生成静态页面功能</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string strLog = "生成PC端首页";
        // OpenMobile is a static shared by all requests; radio value "1" selects mobile, and any
        // other value selects PC.
        D.BLL.B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
        {
            D.BLL.B_Create.OpenMobile = true;
            strLog = "生成手机端首页";
        }
        //批量生成启用线程判断
        if (modelSite.ServerThread == 1)
        {
            // The flags are static, so only one queued job can exist at a time.
            if (D.BLL.B_Create.IsExecute)
            {
                D.Common.Function.AdminMsg(0, "<li>当前线程正在运行</li><li><a href='create/Create.aspx'>查看生成状态</a></li>");
                return;
            }
            D.BLL.B_Create.CreateValue = "index";
            D.BLL.B_Create.IsExecute = true;
            // -1 is the value Create.aspx checks before it starts the worker thread, so it must be
            // set before the redirect.
            D.BLL.B_Create.Tatal = -1;
            D.BLL.B_Create.ProgValue = 0;
            bllAdminLog.Add("create", strLog);
            Response.Redirect("Create.aspx");
        }
        else
        {
            // Here the work runs within this request: total 1, progress 0, build the page, then
            // progress 100 and a finish message with a home-page link.
            bllCreate.beginProgress();
            bllCreate.setTatal(1);
            bllCreate.setProgress(0);
            bllCreate.CreateIndexPage(null, true, D.BLL.B_Create.OpenMobile, false);
            bllCreate.setProgress(100);
            bllCreate.OtherFinishProgress("<span style=\"margin-right:50px;\">生成完成</span><a href=\"" + D.Common.Param.ApplicationRootPath + "/default.aspx\" target=\"_blank\">浏览首页</a>");
            bllCreate.ClearHashTable();
            bllAdminLog.Add("create", strLog);
        }
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }



}
