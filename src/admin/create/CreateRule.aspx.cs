/*
 * Shows the progress of a rule-based page generation job and starts that job on a background
 * thread. On the first load, if B_Create_Rule.IsExecute is set, it reveals the progress table and
 * starts ExecuteCreate, unless the thread stored in the static runningThread is still alive.
 * Otherwise it shows an idle message and disables the timer. Timer2_Tick polls the static fields
 * startTime, per and PlayName to update the elapsed time, the bar width, the percentage and the
 * current item. Once IsExecute is cleared, it fills the bar and stops polling.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;
using System.Collections.Generic;
using System.Threading;

public partial class admin_create_createrule : System.Web.UI.Page
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    private Thread threadProgValue;
    /// <summary>
    /// runningThread is static, so it is shared by every request; threadLock makes the alive check
    /// and the start one step, so two simultaneous loads cannot start two jobs.
    /// </summary>
    private static Thread runningThread;
    private static readonly object threadLock = new object();
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Create_Rule bllCreateRule = new D.BLL.B_Create_Rule();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Registering B_Create_Rule with AjaxPro lets client script on this page call its
            // methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Create_Rule));
            panelBarSide.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssNameColor() + "/images/loadingbg.gif";
            panelProgress.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssNameColor() + "/images/ProgressBarbg.gif";            
            if (B_Create_Rule.IsExecute)
            {
                Table2.Style.Value = "margin-top: 40px;display:none";
                Table3.Style.Value = "margin-top: 40px;display:";
                lock (threadLock)
                {
                    if (runningThread == null || !runningThread.IsAlive)
                    {
                        // startTime is set just before the thread starts, so the elapsed time
                        // measures this run.
                        B_Create_Rule.startTime = DateTime.Now;
                        threadProgValue = new Thread(new ThreadStart(bllCreateRule.ExecuteCreate));
                        threadProgValue.Priority = ThreadPriority.Normal;     //设置线程为正常优先级别
                        threadProgValue.Start();                              //启动线程
                        runningThread = threadProgValue;
                    }
                }
            }
            else
            {
                LitMsg.Text = "<img src=\"../images/nowork.gif\" style=\"margin-right:20px;\">当前没有运行的生成项目";
                Timer2.Enabled = false;
                Table2.Style.Value = "margin-top: 40px;display:";
                Table3.Style.Value = "margin-top: 40px;display:none";
            }
        }
    }
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        if (B_Create_Rule.IsExecute)
        {
            // The elapsed time is shown from the TimeSpan components, so the hours part excludes
            // whole days.
            TimeSpan timeResult = DateTime.Now - B_Create_Rule.startTime;
            LabTime.Text = string.Format("{0}时{1}分{2}秒{3}毫秒", timeResult.Hours, timeResult.Minutes, timeResult.Seconds, timeResult.Milliseconds);
            // per is a percentage and each point is 6 pixels, so 100 gives the full 600-pixel bar;
            // for example, 45 gives 270.
            panelProgress.Width = B_Create_Rule.per * 6;              //进度条动态显示
            lblPercent.Text = B_Create_Rule.per + "%";              //显示百分比
            txtUrl.Text = B_Create_Rule.PlayName.ToString();
        }
        else
        {
            panelProgress.Width = 600;
            // Removing every character leaves PlayName as an empty string.
            B_Create_Rule.PlayName = B_Create_Rule.PlayName.Remove(0, B_Create_Rule.PlayName.Length);
            lblPercent.Text = 100 + "%";
            Timer2.Enabled = false;
        }
    }
}
