/*
 * Shows the installed and newest versions, then runs an upgrade on a background thread while
 * Timer1 polls its progress. Page_Load builds both version labels, prefixed SQL or ACC according
 * to Param.Path. It shows Table1 when the versions differ and Table2 when they match.
 * Button1_Click starts bllUpgrade.ForeachVer on a new thread and enables Timer1. Timer1_Tick reads
 * the static B_Upgrade members to draw the bar, and once State is false it stops, shows Loadinfo
 * and removes the upgrade folder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Threading;
using D.Common;
using D.BLL;
using D.OA;

public partial class admin_other_upgrade : System.Web.UI.Page
{
    /// <summary>
    /// The thread is held only for this request. Progress is read from static B_Upgrade members,
    /// which every request in the application shares.
    /// </summary>
    private Thread thread;
    private B_Admin bllAdmin = new B_Admin();
    private B_Common bllCommon = new B_Common();

    string _v = string.Empty;
    string __v = string.Empty;
    B_Upgrade bllUpgrade = new B_Upgrade();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Upgrade");
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            string edition = Request.Url.AbsoluteUri;

            if (Param.Path.ToLower() == "d.sqldal")
            {
                _v = "ObriLin.SQL v" + Param.GetVer();
                __v = "ObriLin.SQL v" + B_Upgrade.NewVer;
            }
            else
            {
                _v = "ObriLin.ACC v" + Param.GetVer();
                __v = "ObriLin.ACC v" + B_Upgrade.NewVer;
            }
            // Stored on the static B_Upgrade.NowVer, so the value is shared application-wide.
            B_Upgrade.NowVer = _v;
            LitNowVer.Text = _v;
            LitNewVer.Text = "<font color='#FF3333'>" + __v + "</font>";

            Timer1.Enabled = false;
            panelBarSide.BackImageUrl = "../css/skin/" + Function.GetCssName() + "/images/loadingbg.gif";
            panelProgress.BackImageUrl = "../css/skin/" + Function.GetCssName() + "/images/ProgressBarbg.gif";
            lblPercent.Visible = false;
            if (Param.GetVer() != B_Upgrade.NewVer)
            {
                Table1.Visible = true;
                Table2.Visible = false;
            }
            else
            {
                Table1.Visible = false;
                Table2.Visible = true;
            }
        }
    }

    /// <summary>
    /// 一键升级
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Rechecks the versions so that no thread starts when the installed version already
        // matches NewVer.
        if (Param.GetVer() != B_Upgrade.NewVer)
        {
            Button1.Visible = false;
            lblPercent.Visible = true;

            thread = new Thread(new ThreadStart(bllUpgrade.ForeachVer));
            thread.Priority = ThreadPriority.Highest;
            thread.Start();

            Timer1.Enabled = true;
        }
    }

    /// <summary>
    /// 定时器
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        if (B_Upgrade.State)
        {
            if (B_Upgrade.FielCountLength == B_Upgrade.CurrentDownLength)
            {
                panelProgress.Width = 600;
                lblPercent.Text = "100%";
                txtLoadInfo.Text = B_Upgrade.Loadinfo.ToString();
                lblPercent.Text = "<span>下载比例：100%</span><span style=\"margin-left: 20px;\">下载速度：0KB/s</span>";
                return;
            }

            DateTime now = DateTime.Now;
            TimeSpan sp = now.Subtract(B_Upgrade.startTime);

            // The percent is an integer: 3,000,000 of 12,000,000 gives 25, so the bar is 25 * 6 =
            // 150 pixels wide and reaches 600 at 100%.
            long p = B_Upgrade.CurrentDownLength * 100 / B_Upgrade.FielCountLength;

            panelProgress.Width = int.Parse(p.ToString()) * 6;
            lblPercent.Text = p + "%";
            txtLoadInfo.Text = B_Upgrade.Loadinfo.ToString();
            // Integer division by 1024 happens before dividing by the elapsed seconds, so 512,000
            // after 10 s gives 500 / 10 = 50 KB/s.
            lblPercent.Text = "<span>下载比例：" + p + "%</span><span style=\"margin-left: 20px;\">下载速度："
                               + Math.Floor(B_Upgrade.CurrentDownLength / 1024 / sp.TotalSeconds) + "KB/s</span>";
        }
        else
        {
            Timer1.Enabled = false;
            try
            {
                txtLoadInfo.Text = B_Upgrade.Loadinfo.ToString();
                // Errors from reading the log or deleting the folder are swallowed so the tick
                // still completes.
                bllCommon.DeleteAllFolder(Server.MapPath(Param.ApplicationRootPath + "/upgrade/"));
            }
            catch { }
            #region 清空info变量
            try
            {
                B_Upgrade.Loadinfo.Remove(0, B_Upgrade.Loadinfo.Length - 1);
            }
            catch { }
            #endregion
        }
    }
}
