/*
 * Generates pages for the records of a chosen form table in three ways: all records page by page,
 * a range of Ids, or the newest N. Each handler loads the form definition by table name and starts
 * progress on B_Create. It then calls CreateFormInfo for each row, updating the total and
 * percentage through setTatal and setProgress. Finally it finishes progress, clears B_Create's
 * hash table and ends the response. Nothing is generated when no definition matches the selected
 * table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class admin_create_CreateFormInfo : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_FormInfo bllFormInfo = new D.BLL.B_FormInfo();
    D.Model.M_FormInfo modelFormInfo = new D.Model.M_FormInfo();
    D.Common.Pager page = new D.Common.Pager();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //检查用户登录
        bllAdmin.CheckIsLogin();
        if (!this.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            this.BindTableInfo();
        }

    }
    private void BindTableInfo()
    {
        DataTable dt = bllFormInfo.GetAll();
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The value is the table name, which every handler passes to GetModel to find the
                // form definition.
                RadTableInfo.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["TableName"].ToString()));
            }
            RadTableInfo.Items[0].Selected = true;
        }
        dt.Clear();
        dt.Dispose();
    }
    /// <summary>
    /// 生成所有
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        string tableName = RadTableInfo.SelectedValue;//模型表名
        modelFormInfo = bllFormInfo.GetModel(tableName);
        if (modelFormInfo != null)
        {
            string strWhere = "";
            // An empty condition is passed, so the pager works over all records.
            DataTable dt = page.GetWhereTable(strWhere);

            bllCreate.beginProgress();
            bllCreate.setProgress(0);
            modelSite = bllSite.GetModel();
            // Page size comes from the site's InfoCreateNum setting.
            int pageSize = modelSite.InfoCreateNum;//分页大小
            page.tableName = tableName;//设置基本变量
            page.Id = "Id";//设置基本变量
            page.pageSize = pageSize;//设置基本变量
            page.RecordCount(dt);//设置总记录数
            int RecordCount = page.recordCount;//总记录数
            // Records divided by page size, plus one: e.g. 25 records at 10 per page give 3 pages,
            // and 20 records also give 3.
            int PageCount = (RecordCount / pageSize) + 1;//总页数
            int a = 0;//计数器
            // b holds the last percentage sent, so setProgress is called only when the integer
            // percent changes; with 300 records that is about every third record.
            int b = 0;//进度记录
            bllCreate.setTatal(RecordCount);
            for (int i = 1; i <= PageCount; i++)
            {
                page.pageIndex = i;
                DataTable InfoTable = page.GetPage(dt);//返回每页记录数
                for (int j = 0; j < InfoTable.Rows.Count; j++)
                {
                    a = a + 1;
                    //生成进度
                    int progress = ((a * 100) / (RecordCount));
                    bllCreate.CreateFormInfo(modelFormInfo, InfoTable.Rows[j], false);
                    if (b != progress)
                    {
                        b = progress;
                        bllCreate.setProgress(progress);
                    }
                }
                if (InfoTable != null)
                {
                    InfoTable.Clear();
                    InfoTable.Dispose();
                }
            }
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            if (dt != null)
            {
                dt.Clear();
                dt.Dispose();
            }
            Response.End();
        }
    }

    /// <summary>
    /// 数字区间生成
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button4_Click(object sender, System.EventArgs e)
    {
        // Both ids are checked with CheckNumber before they are placed in the condition string.
        if (D.Common.Function.CheckNumber(txtStartID.Text.Trim()) == false)
            D.Common.Function.AdminMsg(0, "<li>开始ID只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (D.Common.Function.CheckNumber(txtEndID.Text.Trim()) == false)
            D.Common.Function.AdminMsg(0, "<li>结束ID只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        string tableName = RadTableInfo.SelectedValue;//模型表名
        modelFormInfo = bllFormInfo.GetModel(tableName);
        if (modelFormInfo != null)
        {
            // Builds the range in the condition syntax GetWhereTable reads, e.g. start 5 and end
            // 20 give "[Id](>=)<5>&and,[Id](<=)<20>".
            string strWhere = "[Id](>=)<" + txtStartID.Text.Trim() + ">&and,[Id](<=)<" + txtEndID.Text.Trim() + ">";
            DataTable dt = new DataTable();
            dt = bllCreate.GetWhereTable(tableName, strWhere);

            int tatle = 0;//计算总条数
            bllCreate.beginProgress();
            bllCreate.setProgress(0);
            // Rows are ordered by "id desc"; the two zero arguments differ from Button3_Click,
            // which passes its count as the second argument.
            DataTable InfoTable = bllInfo.InfoList(tableName, 0, 0, dt, "id desc");
            tatle = InfoTable.Rows.Count;
            bllCreate.setTatal(tatle);
            for (int j = 0, k = 1; j < tatle; j++, k++)
            {
                // k is the 1-based row count, so the last row gives 100.
                int progress = ((k * 100) / (InfoTable.Rows.Count));
                bllCreate.CreateFormInfo(modelFormInfo, InfoTable.Rows[j], false);
                bllCreate.setProgress(progress);
            }
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();

            InfoTable.Clear();
            InfoTable.Dispose();
            Response.End();
        }
    }
    /// <summary>
    /// 最新条数生成
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button3_Click(object sender, System.EventArgs e)
    {
        if (D.Common.Function.CheckNumber(txtTopNum.Text.Trim()) == false)
            D.Common.Function.AdminMsg(0, "<li>最新多少条只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        string tableName = RadTableInfo.SelectedValue;//模型表名
        modelFormInfo = bllFormInfo.GetModel(tableName);
        if (modelFormInfo != null)
        {
            string strWhere = "";
            DataTable dt = new DataTable();
            dt = bllCreate.GetWhereTable(tableName, strWhere);

            int tatle = 0;//计算总条数
            // Falls back to 10 when the text does not parse, e.g. a number too large for int.
            int TopNum = 10;
            try
            {
                TopNum = int.Parse(txtTopNum.Text.Trim());
            }
            catch
            { }
            bllCreate.beginProgress();
            bllCreate.setProgress(0);
            // TopNum goes in the second argument, with the same "id desc" ordering as the range
            // handler.
            DataTable InfoTable = bllInfo.InfoList(tableName, TopNum, 0, dt, "id desc");
            tatle = InfoTable.Rows.Count;
            bllCreate.setTatal(tatle);
            for (int j = 0, k = 1; j < tatle; j++, k++)
            {
                int progress = ((k * 100) / (InfoTable.Rows.Count));
                bllCreate.CreateFormInfo(modelFormInfo, InfoTable.Rows[j], false);
                bllCreate.setProgress(progress);
            }
            // Sends 100 explicitly, so the final state reads complete even when no rows were
            // found.
            bllCreate.setProgress(100);
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();

            InfoTable.Clear();
            InfoTable.Dispose();
            Response.End();
        }
    }
}
