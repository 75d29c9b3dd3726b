/*
 * Lets an admin regenerate column pages for one information model. On first load the model list is
 * filled, then BindField fills the field list for the chosen model and BindColumn fills the column
 * list for that model's first field; the two change handlers rebuild these lists when the choice
 * changes. Both buttons gather column ids (selected ones, or all) into a comma list. When the
 * site's ServerThread is 1 the job goes to Create.aspx through static fields on B_Create;
 * otherwise each page is built within this request while progress is reported.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class admin_create_CreateColumn : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.Model.M_InfoModel modelInfoModel=new D.Model.M_InfoModel();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //检查用户登录
        bllAdmin.CheckIsLogin("CreateColumn"); 
        // Loaded on every request, not only the first, because both click handlers read
        // ServerThread from it on postback.
        modelSite = bllSite.GetModel();//传递网站配置信息到模式页
        if (!this.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            //绑定模型内容
            DataTable InfoTable = bllInfoModel.GetList();
            int InfoTableCount = InfoTable.Rows.Count;
            if (InfoTableCount > 0)
            {
                for (int i = 0; i < InfoTableCount; i++)
                    RadInfoModel.Items.Add(new ListItem(InfoTable.Rows[i]["ModelName"].ToString(), InfoTable.Rows[i]["TableName"].ToString()));
                RadInfoModel.Items[0].Selected = true;
            }
            // Runs after the first item is selected, so the field and column lists match the
            // default model.
            BindField(RadInfoModel.SelectedValue);
        }
    }
    /// <summary>
    /// 绑定模型字段
    /// </summary>
    /// <param name="tablename"></param>
    private void BindField(string tablename)
    {
        //绑定模型字段
        DataTable dt = bllInfoModel.GetModelUseColumnField(tablename);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each value packs "ColId,Name" so ListFieldName_SelectedIndexChanged can split it
                // back into the id and the field name.
                ListFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["ColId"].ToString() + "," + dt.Rows[i]["Name"].ToString()));
            }
            ListFieldName.Items[0].Selected = true;
            // Only the first field's columns are bound here; choosing another field rebinds
            // ColumnList.
            BindColumn(tablename, dt.Rows[0]["Name"].ToString(), int.Parse(dt.Rows[0]["ColId"].ToString()));//默认信息模型下的栏目
        }
        // The field chooser is shown only when the model has more than one column field, since
        // with one or none there is nothing to choose.
        if (dt.Rows.Count > 1)
        {
            tdFieldName.Attributes.Remove("style");
        }
        else
        {
            tdFieldName.Attributes.Add("style", "display:none");
        }
    }
    /// <summary>
    /// 根据信息模型内容绑定栏目
    /// </summary>
    /// <param name="tableName">模型表</param>
    /// <param name="fieldName">栏目字段名</param>
    /// <param name="ColId">信息模型ID</param>
    private void BindColumn(string tableName, string fieldName, int ColId)
    {
        // Items are only appended, so callers clear ColumnList before rebinding to avoid
        // duplicates.
        DataTable dt = bllColumn.getColumnField(tableName, fieldName, ColId);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            ColumnList.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["ColId"].ToString()));
        }

    }
    /// <summary>
    /// 生成栏目页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        // OpenMobile is static and so shared across requests; it is reset to false on every click
        // before the radio choice is applied.
        D.BLL.B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
            D.BLL.B_Create.OpenMobile = true;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < ColumnList.Items.Count; i++)
        {
            if (ColumnList.Items[i].Selected)
            {
                // Every selected value gets a trailing comma, e.g. ids 3 and 7 give "3,7," and the
                // trim below leaves "3,7".
                sb.Append(ColumnList.Items[i].Value + ",");
            }
        }
        if (sb.ToString().EndsWith(","))
            sb.Remove(sb.Length - 1, 1);

        // A leading comma appears only when the first selected value is itself empty.
        if (sb.ToString().StartsWith(","))
            sb.Remove(0, 1);

        if (sb.Length == 0)
            D.Common.Function.AdminMsg(0, "<li>无任何栏目可生成</li><li><a href='javascript:history.back()'>返回上一页</a></li>");

        string tableName = RadInfoModel.SelectedValue;//模型表名
        #region 生成单线程
        // ServerThread 1 defers the work: the selection is stored in static B_Create fields and
        // Create.aspx is opened, after ExistsCreate refuses a start while IsExecute is set.
        if (modelSite.ServerThread == 1)
        {
            //判断生成状态
            this.ExistsCreate();
            //传递必要参数
            D.BLL.B_Create.strColumnId = sb.ToString();
            D.BLL.B_Create.tableName = tableName;
            D.BLL.B_Create.Tatal = -1;
            D.BLL.B_Create.CreateValue = "column";
            D.BLL.B_Create.ProgValue = 0;
            // IsExecute is set only after the job fields are filled, and it is what ExistsCreate
            // checks on the next start.
            D.BLL.B_Create.IsExecute = true;
            Response.Redirect("Create.aspx");                
        }
        #endregion
        #region 生成多线程
        else
        {
            // Otherwise every page is built in this request, one id at a time.
            string[] strs = sb.ToString().Split(Convert.ToChar(","));
            //主线程
            bllCreate.beginProgress();
            bllCreate.setTatal(strs.Length);
            bllCreate.setProgress(0);
            for (int num = 0, i = 1; num < strs.Length; num++, i++)
            {
                // The re-split value is the same element as strs[num].
                bllCreate.CreateColumnPage(tableName, int.Parse(sb.ToString().Split(Convert.ToChar(","))[num].ToString()), D.BLL.B_Create.OpenMobile);
                // Integer percent of ids done, e.g. 3 ids give 33, 66 and 100.
                int progress = ((i * 100) / (strs.Length));
                bllCreate.setProgress(progress);
            }
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            // Ends the response after building, so the page itself is not rendered back.
            Response.End(); 
        }
        #endregion
    }
    /// <summary>
    /// 生成所有栏目页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, System.EventArgs e)
    {
        // Generates every column in ColumnList whatever is selected; apart from that, both paths
        // follow Button1_Click.
        D.BLL.B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
            D.BLL.B_Create.OpenMobile = true;
        #region 生成单线程
        if (modelSite.ServerThread == 1)
        {
            //判断生成状态
            this.ExistsCreate();
            // Here ExistsCreate runs before ids are gathered, while the in-request path below
            // never calls it.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ColumnList.Items.Count; i++)
            {
                sb.Append(ColumnList.Items[i].Value + ",");

            }
            if (sb.ToString().EndsWith(","))
                sb.Remove(sb.Length - 1, 1);

            if (sb.ToString().StartsWith(","))
                sb.Remove(0, 1);

            if (sb.Length == 0)
                D.Common.Function.AdminMsg(0, "<li>无任何栏目可生成</li><li><a href='javascript:history.back()'>返回上一页</a></li>");

            string tableName = RadInfoModel.SelectedValue;//模型表名
            //传递必要参数
            D.BLL.B_Create.strColumnId = sb.ToString();
            D.BLL.B_Create.tableName = tableName;
            D.BLL.B_Create.Tatal = -1;
            D.BLL.B_Create.CreateValue = "column";
            D.BLL.B_Create.ProgValue = 0;
            D.BLL.B_Create.IsExecute = true;
            Response.Redirect("Create.aspx");
        }
        #endregion
        #region 生成多线程
        else
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ColumnList.Items.Count; i++)
            {
                sb.Append(ColumnList.Items[i].Value + ",");

            }
            if (sb.ToString().EndsWith(","))
                sb.Remove(sb.Length - 1, 1);

            if (sb.ToString().StartsWith(","))
                sb.Remove(0, 1);

            if (sb.Length == 0)
                D.Common.Function.AdminMsg(0, "<li>无任何栏目可生成</li><li><a href='javascript:history.back()'>返回上一页</a></li>");

            string tableName = RadInfoModel.SelectedValue;//模型表名

            string[] strs = sb.ToString().Split(Convert.ToChar(","));
            //主线程
            bllCreate.beginProgress();
            bllCreate.setTatal(strs.Length);
            bllCreate.setProgress(0);
            for (int num = 0, i = 1; num < strs.Length; num++, i++)
            {
                bllCreate.CreateColumnPage(tableName, int.Parse(sb.ToString().Split(Convert.ToChar(","))[num].ToString()), D.BLL.B_Create.OpenMobile);
                int progress = ((i * 100) / (strs.Length));
                bllCreate.setProgress(progress);
            }
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            Response.End();
        }
        #endregion
    }
    protected void RadInfoModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Both lists are cleared because BindField and BindColumn only append.
        ColumnList.Items.Clear();
        ListFieldName.Items.Clear();
        BindField(RadInfoModel.SelectedValue);
    }
    protected void ListFieldName_SelectedIndexChanged(object sender, EventArgs e)
    {
        ColumnList.Items.Clear();
       // Only the first selected field is used; its "ColId,Name" value is split back, index 1
       // giving the field name and index 0 the id.
       for (int i = 0; i < ListFieldName.Items.Count; i++)
        {
            if (ListFieldName.Items[i].Selected)
            {
                BindColumn(RadInfoModel.SelectedValue, ListFieldName.Items[i].Value.Split(Convert.ToChar(","))[1], int.Parse(ListFieldName.Items[i].Value.Split(Convert.ToChar(","))[0]));
                return;
            }
        }
    }
    /// <summary>
    /// Checks the shared IsExecute flag and whether the model has any column field, reporting
    /// either case through AdminMsg.
    /// </summary>
    private void ExistsCreate()
    {
        //判断生成状态
        if (D.BLL.B_Create.IsExecute == true)
            D.Common.Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");

        // An empty field list means BindColumn was never called, so there are no column ids to
        // generate.
        if (this.ListFieldName.Items.Count == 0)
            D.Common.Function.AdminMsg(0, "<li>无任何栏目可生成</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
    }
}
