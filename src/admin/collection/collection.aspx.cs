/*
 * Starts a list-page collection run for the item named in the query string and then reports its
 * progress while it runs in the background. The page keeps no run state of its own. It builds a
 * B_Collection from the item and list models and starts two threads on it. The run's status lives
 * in static members of B_Collection (ExcePlay, CountValue, ProgValue, startTime, PlayUrl), which
 * every request reads. Timer1 polls until a total count appears, and Timer2 refreshes the bar,
 * elapsed time and current URL until the run stops.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Threading;
using D.BLL;

public partial class admin_collection_Collection : System.Web.UI.Page
{
    /// <summary>
    /// Stays 0 when ItemId is absent or not an integer, because the parse exception is swallowed; 0
    /// means only show status and start nothing.
    /// </summary>
    private int ItemId = 0;
    /// <summary>
    /// Holds the last ProgValue read by Timer2_Tick, which is the numerator of the displayed
    /// percentage.
    /// </summary>
    private int state = 0;
    private Thread threadCount;
    private Thread threadProgValue;
    /// <summary>
    /// Created only when a run is started; its GetCount and ExecCollection become the two thread
    /// entry points.
    /// </summary>
    private B_Collection bllCollection = null;
    private B_Collection_Item bllCollectionItem = new B_Collection_Item();
    private D.Model.M_Collection_Item modelCollectionItem = new D.Model.M_Collection_Item();
    private B_Collection_List bllCollectionList = new B_Collection_List();
    private D.Model.M_Collection_List modelCollectionList = new D.Model.M_Collection_List();
    private B_Collection_Field bllCollectionField = new B_Collection_Field();
    private D.Model.M_Collection_Field modelCollectionField = new D.Model.M_Collection_Field();
    private B_InfoModel bllInfoModel = new B_InfoModel();
    private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private D.BLL.B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Collection");
        if (!String.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try{
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }catch (Exception){}
        }

        // Runs on every request, timer postbacks included: with no active run, a bare visit shows
        // the no-job notice and a visit with an item shows the start instructions.
        if(!B_Collection.ExcePlay){
            if(ItemId==0){
                Table2.Style.Value = "margin-top: 40px;display:";
                LitMsg.Text = "<img src=\"../images/nowork.gif\" style=\"margin-right:20px;\">当前没有运行的采集项目";
            }else{
                LitMsg.Text = "注：<br />1、开始采集后，采集任务将以独立线程自动运行<br />2、开始采集后，可离开本页面操作其他功能<br />3、采集开始后，可通过【查看采集进度】查看采集运行状态";
            }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            AjaxPro.Utility.RegisterTypeForAjax(typeof(D.BLL.B_Collection_Common));
            // ExcePlay is static, so it is shared by all requests. If it is already set, a request
            // naming an item gets a notice instead of starting a second run, and a request without
            // one gets the progress table.
            if (B_Collection.ExcePlay){
                if(ItemId!=0){
                    Table2.Style.Value = "margin-top: 40px;display:";
                    Table3.Style.Value = "margin-top: 40px;display:none";
                    LitMsg.Text = "当前有正在运行的采集项目，可以通过【<a href='Collection.aspx'>查看采集进度</a>】来查询当前采集进度详情";
                }else{
                    Table2.Style.Value = "margin-top: 40px;display:none";
                    Table3.Style.Value = "margin-top: 40px;display:";
                }
                // Same test as Timer1_Tick, so a page opened after the count is known shows the
                // total at once and does not poll.
                if (B_Collection.CountValue != 0 || B_Collection.CountValue == -1)
                {
                    LitCount.Visible = true;
                    LitCount.Text = B_Collection.CountValue.ToString();
                    ImgCount.Visible = false;
                    Timer1.Enabled = false;
                }
            }else{
                if (ItemId != 0)
                {
                    // Item, list and model are each looked up and reported through AdminMsg when
                    // missing, before anything is started.
                    modelCollectionItem = bllCollectionItem.GetModel(ItemId);
                    if (modelCollectionItem == null)
                        D.Common.Function.AdminMsg(0, "<li>该采集项目不存在</li><li><a href='collection/CollectionList.aspx'>返回采集列表</a></li>");
                    modelCollectionList = bllCollectionList.GetModel(ItemId);
                    if (modelCollectionList == null)
                        D.Common.Function.AdminMsg(0, "<li>该采集列表页不存在</li><li><a href='collection/CollectionList.aspx'>返回采集列表</a></li>");             
                    modelInfoModel = bllInfoModel.GetModel(modelCollectionItem.ModelId);
                    if (modelInfoModel == null)
                        D.Common.Function.AdminMsg(0, "<li>该采集所属模型不存在</li><li><a href='collection/CollectionList.aspx'>返回采集列表</a></li>");
                    // ExcePlay and startTime are set before either thread starts, so the next
                    // request already sees an active run and elapsed time is measured from here.
                    bllCollection = new B_Collection(modelCollectionItem, modelCollectionList);
                    B_Collection.ExcePlay = true;
                    B_Collection.startTime = System.DateTime.Now;
                    // GetCount fills CountValue while ExecCollection advances ProgValue and
                    // PlayUrl; both run in parallel, with the count thread at the higher priority.
                    threadCount = new Thread(new ThreadStart(bllCollection.GetCount));
                    threadCount.Priority = ThreadPriority.Highest;
                    threadCount.Start();
                    threadProgValue = new Thread(new ThreadStart(bllCollection.ExecCollection));
                    threadProgValue.Priority = ThreadPriority.AboveNormal;
                    threadProgValue.Start();
                    // The target URL carries no ItemId, so refreshing shows progress instead of
                    // launching again; Redirect ends the response, so the background-image lines
                    // below are skipped on this path.
                    Response.Redirect("Collection.aspx");
                }
            }
            panelBarSide.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssNameColor() + "/images/loadingbg.gif";
            panelProgress.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssNameColor() + "/images/ProgressBarbg.gif";
        }
    }

    /// <summary>
    /// Polls until CountValue leaves 0, then shows the total, hides the loading image and disables
    /// itself.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        if (B_Collection.CountValue != 0 || B_Collection.CountValue == -1)
        {
            LitCount.Visible = true;
            LitCount.Text = B_Collection.CountValue.ToString();
            ImgCount.Visible = false;
            Timer1.Enabled = false;
        }
    }

    protected void Timer2_Tick(object sender, EventArgs e)
    {
        // Updates only while a run is flagged active and CountValue is not -1; otherwise the else
        // branch finishes the display.
        if(B_Collection.ExcePlay && B_Collection.CountValue != -1){
            state = B_Collection.ProgValue;
            LitProgValue.Text = state.ToString();
            TimeSpan totalTimeCount;
            totalTimeCount = DateTime.Now - B_Collection.startTime;
            LabTime.Text = String.Format("{0}时{1}分{2}秒{3}毫秒", totalTimeCount.Hours,totalTimeCount.Minutes, totalTimeCount.Seconds, totalTimeCount.Milliseconds);
            // Skipped while the total is still 0, which keeps the division below from dividing by
            // zero.
            if (B_Collection.CountValue != 0){
                // Integer arithmetic: ProgValue 50 of CountValue 200 gives 5000/200 = 25%, and at
                // 6 px per percent the bar is 150 px of a 600 px track.
                int percentage = state * 100 / B_Collection.CountValue;
                panelProgress.Width = new System.Web.UI.WebControls.Unit(percentage * 6);
                this.lblPercent.Text = percentage + "%";
            }
            txtUrl.Text = B_Collection.PlayUrl.ToString();
        }else{
            // The bar is forced to the full 600 px and 100% whether the run ended or CountValue is
            // -1, and the timer stops polling.
            this.panelProgress.Width = new System.Web.UI.WebControls.Unit(100 * 6);
            this.lblPercent.Text = 100 + "%";
            Timer2.Enabled = false;
        }
    }
}
