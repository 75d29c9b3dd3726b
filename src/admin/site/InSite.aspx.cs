/*
 * Runs a template import on a background thread and reports its progress on the page. Either the
 * button handler or a siteId in the query string fills static fields on D.Export.insite (State,
 * Per, zipname, IsAdminPwd and, for siteId, mubanURL) and then starts bllinsite.InSite. Those
 * statics are the only link between the worker and the page. Timer1_Tick reads Per and Loadinfo
 * while State is true and stops the timer once State is false.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Threading;
using System.IO;
using AjaxPro;
using D.Export;
using D.BLL;

public partial class admin_site_InSite : System.Web.UI.Page
{
    Thread thread;
    insite bllinsite = new insite();
    B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// Stays 0 when the query string lacks siteId or it is not an integer; 0 means a manual import
    /// through Button1.
    /// </summary>
    private int siteId=0;//批量安装的站点Id
    private string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;//当前绝对路径
    private string SeparatorChar = System.IO.Path.DirectorySeparatorChar.ToString();//取得当前操作系统使用的默认路径分割符 win:"\" linux:"/"
    //初始化模板代码管理传参对象
    private B_TemplateProgram bllTemplateProgram = new B_TemplateProgram();
    //初始化在线模版操作
    private B_OnlineMuBan bllOnlineMuBan = new B_OnlineMuBan();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
            if (!string.IsNullOrEmpty(Request.QueryString["siteId"]))
            {
                try
                {
                    // A parse failure is swallowed, leaving siteId at 0 so the page falls back to
                    // manual import.
                    siteId = int.Parse(Request.QueryString["siteId"]);
                }
                catch { }
            }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Utility.RegisterTypeForAjax(typeof(site));
            panelBarSide.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/loadingbg.gif";
            panelProgress.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/ProgressBarbg.gif";
            txtLoadInfo.Text = "";
            txtZipPath.Attributes.Add("readonly","");
            // A nonzero siteId starts the download on first load, with no click needed, and hides
            // Button2.
            if (siteId != 0)
            {
                Button2.Visible = false;
                DownUrl();
            }
        }
    }
    /// <summary>
    /// 下载模版
    /// </summary>
    /// <returns></returns>
    public void DownUrl()
    {
        // When no row is found for siteId, nothing starts and the timer stays off.
        DataRow dr = bllOnlineMuBan.getRow(siteId);
        if (dr != null)
        { 
        Button1.Visible = false;
        // The statics are set before thread.Start so they are in place when the worker runs.
        D.Export.insite.Per = 0;
        D.Export.insite.State = true;
        D.Export.insite.mubanURL = dr["dizhi"].ToString();//设置网址
        // A dizhi value ending in a/t.zip gives zipname "/t.zip".
        D.Export.insite.zipname = "/" + System.IO.Path.GetFileName(dr["dizhi"].ToString());
        D.Export.insite.IsAdminPwd = true;//覆盖文件
        thread = new Thread(new ThreadStart(bllinsite.InSite));
        thread.Priority = ThreadPriority.Highest;
        thread.Start();
        Timer1.Enabled = true;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Button1.Visible = false;
        D.Export.insite.State = true;
        D.Export.insite.Per = 0;
        // Takes the path from the read-only txtZipPath box, trimmed.
        D.Export.insite.zipname = txtZipPath.Text.Trim();
        D.Export.insite.IsAdminPwd = CheckBox1.Checked;
        thread = new Thread(new ThreadStart(bllinsite.InSite));
        thread.Priority = ThreadPriority.Highest;
        thread.Start();
        Timer1.Enabled = true;
    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
        if (D.Export.insite.State == true)
        {
            int per = D.Export.insite.Per;
            // Six pixels per unit of Per: a Per of 50 gives a width of 300.
            panelProgress.Width = per * 6;
            txtLoadInfo.Text = D.Export.insite.Loadinfo.ToString();
        }
        else
        {
            // State false ends polling, so no further ticks post back.
            Timer1.Enabled = false;
            if (D.Export.insite.Loadinfo.Length > 0)
            {
                try
                {
                    txtLoadInfo.Text = D.Export.insite.Loadinfo.ToString();
                }
                catch { }
                try
                {
                    D.Export.insite.Loadinfo.Remove(0, D.Export.insite.Loadinfo.Length - 1);
                }
                catch { }
            }
        }

    }
}
