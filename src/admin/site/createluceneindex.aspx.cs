/*
 * Rebuilds the site's full-text search index on a background thread and shows its progress on the
 * admin page. The button handler resets the shared static progress fields on B_SiteLucene, starts
 * a thread running CreateIndex and turns on a timer. Each timer tick reads those same static
 * fields to size the progress bar and show the log, and stops once State goes false. CreateIndex
 * walks the enabled content models in turn, reads each model's records in pages of 1000 and hands
 * every page to PanGuLuceneHelper.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using System.Threading;

public partial class admin_site_createluceneindex : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    D.BLL.B_SiteLucene bllSiteLucene = new D.BLL.B_SiteLucene();
    D.Model.M_SiteLucene modelSiteLucene = new D.Model.M_SiteLucene();

    D.BLL.B_InfoModel bllInfoModel = new B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        // This is reloaded on every request, including the button postback, so the thread started
        // there uses the configuration fetched by this load.
        modelSiteLucene = bllSiteLucene.GetModel();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            this.panelBarSide.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/loadingbg.gif";
            this.panelProgress.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/ProgressBarbg.gif";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        this.Button1.Visible = false;
        // Per and State are static and therefore shared across requests, so they are reset before
        // the thread starts; otherwise the first tick could see values left by an earlier run.
        D.BLL.B_SiteLucene.Per = 0;
        D.BLL.B_SiteLucene.State = true;
        thread = new Thread(new ThreadStart(CreateIndex));
        thread.Priority = ThreadPriority.Highest;
        thread.Start();

        this.Timer1.Enabled = true;
    }
    Thread thread;
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        if (D.BLL.B_SiteLucene.State)
        {
            int per = D.BLL.B_SiteLucene.Per;
            // Per runs from 0 to 100, so the bar grows to at most 600 pixels; for example, 50
            // gives 300.
            this.panelProgress.Width = per * 6;
            txtLoadInfo.Text = D.BLL.B_SiteLucene.Loadinfo.ToString();
        }
        else//生成完成，停止timer
        {
            this.Timer1.Enabled = false;
            try
            {
                txtLoadInfo.Text = D.BLL.B_SiteLucene.Loadinfo.ToString();
            }
            catch { }
            try
            {
                // This removes everything but the last character of the shared log. On an empty
                // log the length of -1 throws, and the exception is ignored.
                D.BLL.B_SiteLucene.Loadinfo.Remove(0, D.BLL.B_SiteLucene.Loadinfo.Length-1);
            }
            catch { }
        }
    }
    /// <summary>
    /// 创建索引
    /// </summary>
    private void CreateIndex()
    {
        //删除所生成的文件
        try
        {
        PanGuLuceneHelper.instance.DeleteAll();
        // Each entry holds one model's settings as '$'-separated fields: field 0 is the model id,
        // field 1 the enabled flag and field 6 the extra filter. The whole entry is also passed on
        // to the index writer.
        string[] arrInfoModel = modelSiteLucene.InfoModel.Split('☂');

        #region  创建lucene files

        int startmodel = 0;
        int index = 0;
        if (modelSiteLucene.InfoModel.Length > 0)
        {
            for (int i = 0; i < arrInfoModel.Length; i++)
            {//统计启用索引的模型数
                // Enabled models are counted first so that progress can be given as a share of
                // them.
                if (arrInfoModel[i].Split('$')[1].ToLower() == "true") startmodel++;
            }
            string[] arr = null;
            for (int i = 0; i < arrInfoModel.Length; i++)
            {
                arr = arrInfoModel[i].Split('$');//0是模型Id，6是FilterConditions
                if (arr[1].ToLower() == "true")
                {
                    index++;
                    int infomodeldi = int.Parse(arr[0]);
                    modelInfoModel = bllInfoModel.GetModel(infomodeldi);
                    if (modelInfoModel != null)
                    {
                        // Log lines are inserted at the front, so the newest message is shown
                        // first.
                        D.BLL.B_SiteLucene.Loadinfo.Insert(0, "--开始索引【" + modelInfoModel.ModelName + "】---" + DateTime.Now.ToString() + "\r\n");
                        string filterConditions = arr[6];
                        #region 读取数据
                        DataView dv = new DataView(bllField.GetList(modelInfoModel.TableName));

                        // The model's field list is checked first for an Auditing column and then
                        // for an IsDelete column, and each one that is found adds a condition.
                        dv.RowFilter = ("Name='Auditing'");//过滤
                        if (dv.Count > 0) //该字段存在
                        {
                            int splitvalue = 0;//默认有权查看的审核值为截止到0
                            try
                            {
                                // The lowest audit value that may be viewed comes from the model's
                                // Charge setting; if it cannot be parsed, the default of 0 stays.
                                splitvalue = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
                            }
                            catch { }
                            if (filterConditions.Length == 0) filterConditions = "[Auditing]>=" + splitvalue;
                            else filterConditions = filterConditions + " and [Auditing]>=" + splitvalue;
                        }
                        dv.RowFilter = ("Name='IsDelete'");//过滤
                        if (dv.Count > 0)
                            if (filterConditions.Length == 0)
                                filterConditions = "[IsDelete]=0";
                            else filterConditions = filterConditions + " and [IsDelete]=0";
                        // Example: with no configured filter and both columns present, the result
                        // is "where [Auditing]>=0 and [IsDelete]=0".
                        if (filterConditions.Length > 0) filterConditions = "where " + filterConditions;

                        DataTable dt = new DataTable();
                        int intRecordCount = 0;
                        int perindexnum = 0;
                        // A query with page size 1 is used only for its second table, whose first
                        // cell holds the total count of matching records.
                        intRecordCount = int.Parse(bllModel.GetList(modelInfoModel.TableName, 1, 1, filterConditions).Tables[1].Rows[0][0].ToString());
                        // This is one page more than the whole thousands: 2500 records give 3
                        // pages, and 2000 records also give 3.
                        perindexnum = intRecordCount / 1000 + 1;//每次创建1000条信息索引，分批创建是为了防止内存不够

                        if (intRecordCount > 0)
                            for (int p = 1; p <= perindexnum; p++)
                            {
                                dt = bllModel.GetList(modelInfoModel.TableName, 1000, p, filterConditions).Tables[0];
                                PanGuLuceneHelper.instance.CreateIndex(modelInfoModel, dt, arrInfoModel[i]);
                            }
                        #endregion
                    }
                    // Example: with 4 enabled models, finishing the second sets Per to 50.
                    // startmodel cannot be 0 here, because this model was counted as enabled.
                    D.BLL.B_SiteLucene.Per = index * 100 / startmodel;
                    if (modelInfoModel != null) D.BLL.B_SiteLucene.Loadinfo.Insert(0, "--【" + modelInfoModel.ModelName + "】索引完成---" + DateTime.Now.ToString() + "\r\n");
                    System.Threading.Thread.Sleep(1000);
                }
            }
            D.BLL.B_SiteLucene.Loadinfo.Insert(0, "--成功生成索引文件---" + DateTime.Now.ToString() + "\r\n");
            
            System.Threading.Thread.Sleep(1000);
            D.BLL.B_SiteLucene.State = false;
        }
        #endregion
        }
        catch { }
        finally
        {
            // State is set again in finally so the timer stops even when an exception ends the run
            // early.
            D.BLL.B_SiteLucene.State = false;
        }
    }
}
