/*
 * Shows and polls a page-generation job whose state sits in static fields of B_Create, which every
 * request in the application shares. On first load, if a job is running and its total is still -1,
 * the page records the start time and starts ExecuteCreate on a new thread; otherwise it only
 * changes which table is visible. Timer2_Tick then reads the shared counters on each tick to set
 * the button states, elapsed time and bar width, and stops itself once IsExecute is false.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using D.BLL;
public partial class admin_create_Create : System.Web.UI.Page
{
    /// <summary>
    /// Holds the worker started in Page_Load; Timer2_Tick reads B_Create.CreateThread instead.
    /// </summary>
    private System.Threading.Thread threadProgValue;    //线程
    private int state;                                  //进度值
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            //注册bllCreate类
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Create));
            panelBarSide.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssNameColor() + "/images/loadingbg.gif";
            panelProgress.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssNameColor() + "/images/ProgressBarbg.gif";
            // CreateIndex sets IsExecute and a total of -1 before it redirects here.
            if (D.BLL.B_Create.IsExecute)
            {
                Table2.Style.Value = "margin-top: 40px;display:none";
                Table3.Style.Value = "margin-top: 40px;display:";
                // A total other than -1 means the job has already started, so a reload only shows
                // progress and starts no second worker.
                if (D.BLL.B_Create.Tatal != -1) { return; }
                D.BLL.B_Create.startTime = DateTime.Now;
                threadProgValue = new System.Threading.Thread(new System.Threading.ThreadStart(bllCreate.ExecuteCreate));//实例化线程
                threadProgValue.Priority = System.Threading.ThreadPriority.Normal;
                threadProgValue.Start();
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
    /// <summary>
    /// 定时读取生成进度值
    /// </summary>
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        //当线程任务执行完成后，服务器报错解决方法
        try
        {
            // Any exception while reading the shared thread's state is ignored so that the
            // progress update below still runs on every tick.
            if (D.BLL.B_Create.CreateThread.ThreadState == System.Threading.ThreadState.Stopped)
            {
                Button1.Attributes.Add("disabled", "true");
                Button2.Attributes.Add("disabled", "true");
                Button3.Attributes.Add("disabled", "true");
            }
            else if (D.BLL.B_Create.CreateThread.ThreadState == System.Threading.ThreadState.Running)
            {
                Button1.Attributes.Remove("disabled");
                Button2.Attributes.Remove("disabled");
                Button3.Attributes.Add("disabled", "true");
            }
            else if (D.BLL.B_Create.CreateThread.ThreadState == System.Threading.ThreadState.Suspended)
            {
                Button1.Attributes.Add("disabled", "true");
                Button2.Attributes.Remove("disabled");
                Button3.Attributes.Remove("disabled");
            }
        }
        catch
        { }


        if (D.BLL.B_Create.IsExecute)
        {
            LitPlayName.Text = D.BLL.B_Create.playName;
            // -1 means no total is known yet, so only the job name is shown on this tick.
            if (D.BLL.B_Create.Tatal == -1)
            {
                return;
            }
            else
            {
                LitCount.Visible = true;
                LitCount.Text = D.BLL.B_Create.Tatal.ToString();
                ImgCount.Visible = false;


                state = D.BLL.B_Create.ProgValue;
                LitProgValue.Text = state.ToString();
                TimeSpan ts = DateTime.Now - D.BLL.B_Create.startTime;
                LabTime.Text = string.Format("{0}时{1}分{2}秒{3}毫秒", ts.Hours, ts.Minutes, ts.Seconds,
                    ts.Milliseconds);
                // A zero total would make the division below fail, so the bar is left as it is.
                if (D.BLL.B_Create.Tatal == 0) { return; }
                //计算生成进度百分比
                int percent = (state * 100) / (D.BLL.B_Create.Tatal);
                // Multiplying the percent by 6 caps the bar at 600 pixels: with ProgValue 37 and
                // Tatal 50, 3700 / 50 = 74, which gives a width of 444.
                panelProgress.Width = percent * 6;
                lblPercent.Text = percent.ToString() + "%";
            }
        }
        else
        {
            // Once IsExecute is false the job counts as finished: the bar is drawn full, the timer
            // is turned off, and for an index job (in any letter case) a home-page link replaces
            // the job name.
            if (D.BLL.B_Create.CreateValue.ToLower() == "index")
                LitPlayName.Text = "<a href='" + D.Common.Param.ApplicationRootPath + "/default.aspx' target='_blank'>浏览首页</a>";

            panelProgress.Width = 600;
            lblPercent.Text = "100%";
            Timer2.Enabled = false;
        }
    }
    /// <summary>
    /// Typed accessors over the current context's profile and application instance.
    /// </summary>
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
