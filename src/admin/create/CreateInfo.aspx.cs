/*
 * Regenerates the static pages of an information model's records, picking the records by whole
 * model, by selected columns, by id range, by newest count or by date range. Page_Load checks the
 * login and loads site settings, and on first load fills the model list, after which BindField and
 * BindColumn fill the field and column lists that the selection handlers rebuild. Each button sets
 * the static B_Create.OpenMobile flag, then either stores the job in static B_Create fields and
 * redirects to Create.aspx when the site's ServerThread is 1, or builds a filter, renders each
 * matching row with CreateInfoPage while reporting percent progress, and ends the response.
 * Filters combine an Auditing threshold taken from the model's Charge with IsDelete = False, each
 * only when that field exists in the model table. Two filter syntaxes appear:
 * "Field[type](op)value" joined by "@and;" for Pager.GetWhereTable, and "[Field](op)<value>"
 * joined by "&and," for B_Create.GetWhereTable.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.BLL;
using D.Common;
using D.Model;
using D.Garvanex;
public partial class admin_create_CreateInfo : System.Web.UI.Page
{
    //实例化管理类 
    B_Admin bllAdmin = new B_Admin();
    /// <summary>
    /// These instances live only for one request, since ASP.NET creates a new page object per
    /// request; they are shared between Page_Load and whichever button handler runs on the
    /// postback.
    /// </summary>
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Create bllCreate = new B_Create();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Info bllInfo = new B_Info();
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    /// <summary>
    /// Used by Button1 and Button2 both to build the condition table and to page through it;
    /// tableName, pageSize and pageIndex must be set before GetPage is called.
    /// </summary>
    Pager page = new Pager();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Field bllField = new B_Field();
    M_Field modelField = new M_Field();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so every button handler is covered by the
        // login check.
        bllAdmin.CheckIsLogin("CreateInfo");

        // Loaded on postbacks too, because the button handlers read ServerThread and InfoCreateNum
        // from modelSite.
        modelSite = bllSite.GetModel();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            DataTable dt = new DataTable();
            dt = bllInfoModel.GetList();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Text is the model's display name and value its table name; handlers later
                    // pass SelectedValue to GetModel(tableName) and to BindField.
                    RadioModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["TableName"].ToString()));
                }
                // The first model is preselected so SelectedValue is not empty when BindField
                // runs; with no models, SelectedValue is an empty string.
                RadioModel.Items[0].Selected = true;
            }

            // Bound only on first load; on postbacks the lists come back from view state unless a
            // selection handler rebuilds them.
            BindField(RadioModel.SelectedValue);
        }

    }
    /// <summary>
    /// Appends the model's column-linked fields to ListFieldName, preselects the first and binds
    /// its columns, then hides the field cell when there is no real choice. It does not clear the
    /// lists, so callers clear them first to avoid duplicates.
    /// </summary>
    private void BindField(string tablename)
    {
        DataTable dt = bllInfoModel.GetModelUseColumnField(tablename);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The value packs "ColId,Name", for example "12,Cat"; handlers later split it and
                // read index 0 as the column id and index 1 as the field name.
                ListFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["ColId"].ToString() + "," + dt.Rows[i]["Name"].ToString()));
            }
            ListFieldName.Items[0].Selected = true;
            // The column list starts out showing the columns for the first field, matching the
            // preselected item.
            BindColumn(tablename, dt.Rows[0]["Name"].ToString(), int.Parse(dt.Rows[0]["ColId"].ToString()));
        }
        // Zero or one field leaves nothing to choose, so the cell is hidden; otherwise any earlier
        // hiding style is removed.
        if (dt.Rows.Count <= 1)
        {
            tdFieldName.Attributes.Add("style", "display:none");
        }
        else
        {
            tdFieldName.Attributes.Remove("style");
        }
    }

    /// <summary>
    /// Appends one item per returned column, with CnName as text and ColId as value; it never
    /// clears ColumnList, so each caller clears it beforehand.
    /// </summary>
    private void BindColumn(string tableName,string fieldName,int ColId)
    {
        DataTable dt = bllColumn.getColumnField(tableName, fieldName, ColId);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            ColumnList.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(), dt.Rows[i]["ColId"].ToString()));
        }
    }


    protected void RadioModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Both lists are cleared because BindField and BindColumn only append; otherwise items
        // from the previous model would remain.
        ColumnList.Items.Clear();
        ListFieldName.Items.Clear();
        BindField(RadioModel.SelectedValue);
    }
    protected void ListFieldName_SelectedIndexChanged(object sender, EventArgs e)
    {
        ColumnList.Items.Clear();
        // Only the first selected field is used: its packed value, e.g. "12,Cat", gives fieldName
        // "Cat" and colId 12, and the loop returns right after binding.
        for (int i = 0; i < ListFieldName.Items.Count; i++)
        {
            if (ListFieldName.Items[i].Selected)
            {
                string tablename = RadioModel.SelectedValue;
                string fieldName = ListFieldName.Items[i].Value.Split(',')[1];
                int colId = int.Parse(ListFieldName.Items[i].Value.Split(',')[0]);
                BindColumn(tablename, fieldName, colId);
                return;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        //生成模型下所有栏目的信息
        B_Create.OpenMobile = false;
        // Value "1" selects mobile output. The flag is static on B_Create, so it is reset to false
        // first to stop an earlier click leaving it true.
        if(radCreateType.SelectedValue == "1")
        {
            B_Create.OpenMobile = true;
        }
        // Thread mode does no rendering here; it records the job in static B_Create fields and
        // hands over to Create.aspx.
        if (modelSite.ServerThread == 1)//启用生成线程
        {
            // Shows a message when B_Create.IsExecute is already set by an earlier job.
            CreateExists();
            string tableName = RadioModel.SelectedValue;
            M_InfoModel modelInfoModel = bllInfoModel.GetModel(tableName);
            B_Create.strModelId = modelInfoModel.ModelId.ToString();
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "model";
            // ModelCreateInfo tells the job which mode to run: 1 here, and 2 to 5 for the column,
            // id-range, newest-count and date-range buttons.
            B_Create.ModelCreateInfo = 1;
            B_Create.ProgValue = 0;
            // Setting IsExecute makes CreateExists report a running job on later clicks.
            B_Create.IsExecute = true;
            Response.Redirect("Create.aspx");
            return;
        }

        string strTableName = RadioModel.SelectedValue;
        M_InfoModel infoModel = bllInfoModel.GetModel(strTableName);

        //栏目表中的审核字段
        DataView dvField = new DataView(bllField.GetList(infoModel.TableName));
        // The filter only references Auditing if the model's table actually has that field.
        dvField.RowFilter = "Name='Auditing'";

        string strWhere = string.Empty;
        if (dvField.Count > 0)
        {
            // Defaults to 3 when GetSplitInfo's result cannot be parsed as an integer.
            int audtNum = 3;
            try
            {
                audtNum = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, infoModel.Charge));
            }
            catch { }
            // With audtNum 3 this gives "Auditing[Integer](>=)3".
            strWhere = "Auditing[Integer](>=)" + audtNum;
        }
        dvField.RowFilter = "Name='IsDelete'";
        if (dvField.Count > 0)
        {
            if (strWhere.Length > 0)
            {
                // With both fields present the filter becomes
                // "Auditing[Integer](>=)3@and;IsDelete[bit](=)False".
                strWhere = strWhere + "@and;IsDelete[bit](=)False";
            }
            else
            {
                strWhere = "IsDelete[bit](=)False";
            }
        }

        // Builds the condition table that RecordCount and GetPage receive below.
        DataTable dt = page.GetWhereTable(strWhere);

        //开始读取进度
        bllCreate.beginProgress();
        bllCreate.setProgress(0);


        // The page size comes from the site's InfoCreateNum setting.
        int pagesize = modelSite.InfoCreateNum;
        page.tableName = strTableName;
        page.Id = "Id";
        page.pageSize = pagesize;
        page.RecordCount(dt);
        int icount = page.recordCount;
        // Integer division plus one, e.g. 45 records at 20 per page gives 45 / 20 + 1 = 3 pages.
        int ppCount = icount / pagesize + 1;
        int tempCount = 0;
        int tempValue = 0;
        bllCreate.setTatal(icount);
        for (int j = 1; j <= ppCount; j++)
        {
            page.pageIndex = j;
            DataTable tablePage = page.GetPage(dt);
            for (int m = 0; m < tablePage.Rows.Count; m++)
            {
                tempCount++;
                // Integer percent of rows done, e.g. the 7th of 45 rows gives 700 / 45 = 15.
                int curTemp = tempCount * 100 / icount;
                bllCreate.CreateInfoPage(B_Create.OpenMobile, infoModel, null, tablePage.Rows[m], tablePage);

                // Progress is written only when the percent changes, so setProgress runs at most
                // about a hundred times, not once per row.
                if (tempValue != curTemp)
                {
                    tempValue = curTemp;
                    bllCreate.setProgress(curTemp);
                }
            }
        }

        // Closes progress, then clears B_Create's hash table before the response ends.
        bllCreate.finishProgress();
        bllCreate.ClearHashTable();
        // Ending the response here stops the normal page rendering after generation.
        Response.End();
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
        {
            B_Create.OpenMobile = true;
        }
        //生成指定栏目下的信息
        string strColumnId = string.Empty;//选中栏目Id
        string strTableName = RadioModel.SelectedValue;
        M_InfoModel infoModel = bllInfoModel.GetModel(strTableName);
        for (int i = 0; i < ColumnList.Items.Count; i++)
        {
            if (ColumnList.Items[i].Selected)
            {
                // Builds a comma list such as "5,8,"; the trimming below turns it into "5,8".
                strColumnId = strColumnId + ColumnList.Items[i].Value + ",";
            }
        }
        if (strColumnId.EndsWith(","))
        {
            strColumnId = strColumnId.Substring(0, strColumnId.Length - 1);
        }
        if (strColumnId.StartsWith(","))
        {
            strColumnId = strColumnId.Substring(1, strColumnId.Length - 1);
        }
        // No selected column gives the message below.
        if (strColumnId.Length == 0)
        {
            Function.AdminMsg(0, "<li>无选中任何栏目</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        string fieldName = string.Empty;
        int colId = 0;
        // Takes the first selected field; with none, fieldName stays empty and colId stays 0 for
        // the column filter.
        if (ListFieldName.Items.Count > 0)
        {
            for (int i = 0; i < ListFieldName.Items.Count; i++)
            {
                if (ListFieldName.Items[i].Selected)
                {
                    fieldName = ListFieldName.Items[i].Value.Split(',')[1];
                    colId =int.Parse( ListFieldName.Items[i].Value.Split(',')[0]);
                    break;
                }
            }
        }

        if (modelSite.ServerThread == 1)//启用生成线程
        {
            CreateExists();
            B_Create.strModelId = infoModel.ModelId.ToString();
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "model";
            // Mode 2 also carries the column ids, field name and column id, which
            // GetColumnInfoColumnWhere uses in the inline path.
            B_Create.ModelCreateInfo = 2;
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            B_Create.strColumnId = strColumnId;
            B_Create.FieldName = fieldName;
            B_Create.ColId = colId;
            Response.Redirect("Create.aspx");
            return;
        }

        int pagesize = modelSite.InfoCreateNum;//生成的页面数目
        //开始读取进度
        bllCreate.beginProgress();
        bllCreate.setProgress(0);



        // strWhere stays empty and is only assigned to page.strWhere; the rows are filtered
        // through curWhere instead.
        string strWhere = string.Empty;
        //栏目表中的审核字段
        DataView dvField = new DataView(bllField.GetList(infoModel.TableName));
        dvField.RowFilter = "Name='Auditing'";

        string whereInfo = string.Empty;
        if (dvField.Count > 0)
        {
            int audtNum = 3;
            try
            {
                audtNum = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, infoModel.Charge));
            }
            catch { }
            whereInfo = "Auditing[Integer](>=)" + audtNum;
        }
        dvField.RowFilter = "Name='IsDelete'";
        if (dvField.Count > 0)
        {
            if (whereInfo.Length > 0)
            {
                whereInfo = whereInfo + "@and;IsDelete[bit](=)False";
            }
            else
            {
                whereInfo = "IsDelete[bit](=)False";
            }
        }
        int num = 0;
        int counttwo = 0;
        int tempCount = 0;
        int tempValue = 0;
        // Returns an "@or;" chain with one condition per selected column that has a matching field
        // row.
        StringBuilder columnInfoColumnWhere = GetColumnInfoColumnWhere(infoModel.ModelId, fieldName, strColumnId, colId);
        string curWhere = string.Empty;
        if (whereInfo.Length == 0)
        {
            curWhere = columnInfoColumnWhere.ToString();
        }
        else
        {
            // The column conditions are wrapped in "({" and "})", e.g.
            // "Auditing[Integer](>=)3@and;({Cat_Id[Integer](=)5@or;Cat_Id[Integer](=)8})".
            curWhere = whereInfo + "@and;({" + columnInfoColumnWhere.ToString() + "})";
        }

        DataTable dt = page.GetWhereTable(curWhere);
        page.tableName = strTableName;
        page.Id = "Id";
        page.strWhere = strWhere;
        page.pageSize = pagesize;
        // RecordCount's return value is used here, where Button1 reads page.recordCount instead.
        counttwo = page.RecordCount(dt);
        num = counttwo / pagesize + 1;
        bllCreate.setTatal(counttwo);
        for (int j = 1; j <= num; j++)
        {
            page.pageIndex = j;
            DataTable tablePage = page.GetPage(dt);
            for (int m = 0; m < tablePage.Rows.Count; m++)
            {
                tempCount++;
                // Same integer percent as Button1, e.g. row 3 of 12 gives 300 / 12 = 25.
                int curTemp = tempCount * 100 / counttwo;

                bllCreate.CreateInfoPage(B_Create.OpenMobile, infoModel, null, tablePage.Rows[m], tablePage);

                if (tempValue != curTemp)
                {
                    tempValue = curTemp;
                    bllCreate.setProgress(curTemp);
                }

            }
        }

        // Progress is set to 100 explicitly before finishing.
        bllCreate.setProgress(100);
        bllCreate.finishProgress();
        bllCreate.ClearHashTable();
        Response.End();
    }

    /// <summary>
    /// Renders the records whose Id lies in the range typed into txtStartID and txtEndID,
    /// inclusive.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {

        B_Create.OpenMobile = false;
        //自定义
        if(radCreateType.SelectedValue =="1")
        {
            B_Create.OpenMobile = true;
        }
        if (modelSite.ServerThread == 1)//启用生成线程
        {
            CreateExists();
            if (!Function.CheckNumber(txtStartID.Text.Trim()))
            {
                Function.AdminMsg(0, "<li>开始ID只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            if (!Function.CheckNumber(txtEndID.Text.Trim()))
            {
                Function.AdminMsg(0, "<li>结束ID只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            modelInfoModel = bllInfoModel.GetModel(RadioModel.SelectedValue);
            B_Create.strModelId = modelInfoModel.ModelId.ToString();
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "model";
            B_Create.ModelCreateInfo = 3;
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            // The ids are parsed after the CheckNumber checks above and stored for the thread job
            // as mode 3.
            B_Create.startId = int.Parse(txtStartID.Text.Trim());
            B_Create.endId = int.Parse(txtEndID.Text.Trim());
            Response.Redirect("Create.aspx");
            return;
        }
        if (!Function.CheckNumber(txtStartID.Text.Trim()))
        {
            Function.AdminMsg(0, "<li>开始ID只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!Function.CheckNumber(txtEndID.Text.Trim()))
        {
            Function.AdminMsg(0, "<li>结束ID只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        string tableName = RadioModel.SelectedValue;
        modelInfoModel = bllInfoModel.GetModel(tableName);
        DataView dvField = new DataView(bllField.GetList(modelInfoModel.TableName));
        dvField.RowFilter = "Name='Auditing'";
        string strWhere = string.Empty;
        if (dvField.Count > 0)
        {
            int checkNum = 3;
            try
            {
                checkNum = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
            }
            catch
            {

            }
            // This syntax differs from Button1's: the value sits in angle brackets, e.g.
            // "[Auditing](>=)<3>", joined with "&and,", and is read by B_Create.GetWhereTable.
            strWhere = "[Auditing](>=)<" + checkNum + ">";
        }
        dvField.RowFilter = "Name='IsDelete'";
        if (dvField.Count > 0)
        {
            if (strWhere.Length > 0)
            {
                strWhere = strWhere + "&and,[IsDelete](=)<False>";
            }
            else
            {
                strWhere = "[IsDelete](=)<False>";
            }
        }
        if (strWhere.Length > 0)
        {
            // With start 100 and end 200 this appends "&and,[Id](>=)<100>&and,[Id](<=)<200>".
            strWhere = strWhere + "&and,[Id](>=)<" + txtStartID.Text.Trim() + ">&and,[Id](<=)<" + txtEndID.Text.Trim() + ">";
        }
        else
        {
            strWhere = "[Id](>=)<" + txtStartID.Text.Trim() + ">&and,[Id](<=)<" + txtEndID.Text.Trim() + ">";
        }
        DataTable dt = new DataTable();
        dt = bllCreate.GetWhereTable(modelInfoModel, strWhere);
        int num = 0;

        //生成某一范围之间的内容 因为已经是用循环的语句生成所以不用在这用分页
        bllCreate.beginProgress();
        bllCreate.setProgress(0);
        // Rows come from InfoList with the "id desc" sort argument; there is no Pager loop here,
        // since all rows are handled in one pass.
        DataTable tableInfo = bllInfo.InfoList(modelInfoModel.TableName, 0, 0, dt, "id desc");
        num = tableInfo.Rows.Count;
        bllCreate.setTatal(num);
        for (int j = 0; j < num; j++)
        {
            // Percent after each row, e.g. the first of 4 rows gives 1 * 100 / 4 = 25.
            int curTemp = (j + 1) * 100 / tableInfo.Rows.Count;

            bllCreate.CreateInfoPage(B_Create.OpenMobile, modelInfoModel, null, tableInfo.Rows[j], tableInfo);

            // Unlike Button1, progress is written after every row, even when the percent has not
            // changed.
            bllCreate.setProgress(curTemp);
        }
        bllCreate.setProgress(100);
        bllCreate.finishProgress();
        bllCreate.ClearHashTable();
        Response.End();
    }

    /// <summary>
    /// Renders the newest records of the model, with the count taken from txtTopNum.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {

        B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
        {
            B_Create.OpenMobile = true;
        }
        if (modelSite.ServerThread == 1)//启用生成线程
        {
            CreateExists();
            if (!Function.CheckNumber(txtTopNum.Text.Trim()))
            {
                Function.AdminMsg(0, "<li>最新多少条只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            modelInfoModel = bllInfoModel.GetModel(RadioModel.SelectedValue);
            B_Create.strModelId = modelInfoModel.ModelId.ToString();
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "model";
            B_Create.ModelCreateInfo = 4;
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            // The thread job gets the count as newNum for mode 4.
            B_Create.newNum = int.Parse(txtTopNum.Text.Trim());
            Response.Redirect("Create.aspx");
            return;
        }
        if (!Function.CheckNumber(txtTopNum.Text.Trim()))
        {
            Function.AdminMsg(0, "<li>最新多少条只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        string tableName = RadioModel.SelectedValue;
        modelInfoModel = bllInfoModel.GetModel(tableName);
        DataView dvField = new DataView(bllField.GetList(modelInfoModel.TableName));
        dvField.RowFilter = "Name='Auditing'";
        string strWhere = string.Empty;
        if (dvField.Count > 0)
        {
            int checkNum = 3;
            try
            {
                checkNum = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
            }
            catch
            {

            }
            strWhere = "[Auditing](>=)<" + checkNum + ">";
        }
        dvField.RowFilter = "Name='IsDelete'";
        if (dvField.Count > 0)
        {
            if (strWhere.Length > 0)
            {
                strWhere = strWhere + "&and,[IsDelete](=)<False>";
            }
            else
            {
                strWhere = "[IsDelete](=)<False>";
            }
        }
        DataTable dt = new DataTable();
        dt = bllCreate.GetWhereTable(modelInfoModel, strWhere);
        int num = 0;
        // Falls back to 10 when txtTopNum cannot be parsed.
        int numTemp = 10;
        try
        {
            numTemp = int.Parse(txtTopNum.Text.Trim());
        }
        catch { }
        bllCreate.beginProgress();
        bllCreate.setProgress(0);
        // The count goes to InfoList together with the "id desc" sort argument.
        DataTable tableInfo = bllInfo.InfoList(modelInfoModel.TableName, numTemp, 0, dt, "id desc");
        num = tableInfo.Rows.Count;
        bllCreate.setTatal(num);
        for (int j = 0; j < num; j++)
        {
            int curTemp = (j + 1) * 100 / tableInfo.Rows.Count;

            bllCreate.CreateInfoPage(B_Create.OpenMobile, modelInfoModel, null, tableInfo.Rows[j], tableInfo);

            bllCreate.setProgress(curTemp);
        }
        bllCreate.setProgress(100);
        bllCreate.finishProgress();
        bllCreate.ClearHashTable();
        Response.End(); 
    }

    /// <summary>
    /// Renders records whose date field, chosen in DropTime, falls between the typed start and end
    /// times.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {

        B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
        {
            B_Create.OpenMobile = true;
        }
        if (modelSite.ServerThread == 1)//启用生成线程
        {
            CreateExists();
            try
            {
                // The parse only validates the text; the trimmed text itself, not the parsed
                // value, goes into the job and the filter.
                DateTime.Parse(txtStartTime.Text.Trim());
            }
            catch
            {
                Function.AdminMsg(0, "<li>开始时间格式不对</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            try
            {
                DateTime.Parse(txtEndTime.Text.Trim());
            }
            catch
            {
                Function.AdminMsg(0, "<li>结束时间格式不对</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            modelInfoModel = bllInfoModel.GetModel(RadioModel.SelectedValue);
            B_Create.strModelId = modelInfoModel.ModelId.ToString();
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "model";
            B_Create.ModelCreateInfo = 5;
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            // DropTime's value names the date field the thread job compares against.
            B_Create.timeType = DropTime.SelectedValue;
            B_Create.startDate = txtStartTime.Text.Trim();
            B_Create.endDate = txtEndTime.Text.Trim();
            Response.Redirect("Create.aspx");
            return;
        }
        try
        {
            DateTime.Parse(txtStartTime.Text.Trim());
        }
        catch
        {
            Function.AdminMsg(0, "<li>开始时间格式不对</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        try
        {
            DateTime.Parse(txtEndTime.Text.Trim());
        }
        catch
        {
            Function.AdminMsg(0, "<li>结束时间格式不对</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        string strWhere = string.Empty;
        string tableName = RadioModel.SelectedValue;
        modelInfoModel = bllInfoModel.GetModel(tableName);

        DataView dvField = new DataView(bllField.GetList(modelInfoModel.TableName));
        dvField.RowFilter = "Name='Auditing'";
        string strWhere2 = string.Empty;
        if (dvField.Count > 0)
        {
            int checkNum = 3;
            try
            {
                checkNum = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
            }
            catch
            {

            }
            strWhere2 = "[Auditing](>=)<" + checkNum + ">";
        }
        dvField.RowFilter = "Name='IsDelete'";
        if (dvField.Count > 0)
        {
            if (strWhere2.Length > 0)
            {
                strWhere2 = strWhere2 + "&and,[IsDelete](=)<False>";
            }
            else
            {
                strWhere2 = "[IsDelete](=)<False>";
            }
        }
        if (strWhere2.Length == 0)
        {
            // DropTime's value is used as the field name, e.g. field F gives
            // "[F](>=)<start>&and,[F](<=)<end>" with the typed text.
            strWhere = "[" + DropTime.SelectedValue + "](>=)<" + txtStartTime.Text.Trim() + ">&and,[" + DropTime.SelectedValue + "](<=)<" + txtEndTime.Text.Trim() + ">";
        }
        else
        {
            strWhere = strWhere2 + "&and,[" + DropTime.SelectedValue + "](>=)<" + txtStartTime.Text.Trim() + ">&and,[" + DropTime.SelectedValue + "](<=)<" + txtEndTime.Text.Trim() + ">";
        }
        DataTable dt = new DataTable();
        dt = bllCreate.GetWhereTable(modelInfoModel, strWhere);
        int num = 0;
        //生成某一范围之间的内容 因为已经是用循环的语句生成所以不用在这用分页
        bllCreate.beginProgress();
        bllCreate.setProgress(0);
        DataTable tableInfo = bllInfo.InfoList(modelInfoModel.TableName, 0, 0, dt, "id desc");
        num = tableInfo.Rows.Count;
        bllCreate.setTatal(num);
        for (int j = 0; j < num; j++)
        {
            int curTemp = (j + 1) * 100 / tableInfo.Rows.Count;

            bllCreate.CreateInfoPage(B_Create.OpenMobile, modelInfoModel, null, tableInfo.Rows[j], tableInfo);


            bllCreate.setProgress(curTemp);
        }
        bllCreate.setProgress(100);
        bllCreate.finishProgress();
        bllCreate.ClearHashTable();
        Response.End();
    }

    /// <summary>
    /// Called first in every thread-mode branch; it checks the static IsExecute flag and shows a
    /// message linking to the running job.
    /// </summary>
    private void CreateExists() 
    {
        if (B_Create.IsExecute) 
        { 
            Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>"); 
        } 
    }

    /// <summary>
    /// 获取指定栏目中指定字段(模型自定义字段)的查询条件
    /// </summary>
    /// <param name="ModelId">模型Id</param>
    /// <param name="FieldName">要查询的栏目模型自定义字段Name</param>
    /// <param name="strColumnId">要查询的栏目ID</param>
    /// <param name="colId">要查询的栏目字段Id</param>
    /// <returns></returns>
    private StringBuilder GetColumnInfoColumnWhere(int ModelId, string FieldName, string strColumnId,int colId)
    {
        // For each selected column id, finds that column's row in getColumnField's result and
        // emits a condition on "<FieldName>_Id", joined with "@or;". Ids without a matching row
        // add nothing. For example ids "5,8" on a non-listbox field Cat give
        // "Cat_Id[Integer](=)5@or;Cat_Id[Integer](=)8".
        M_InfoModel modelInfoModel = bllInfoModel.GetModel(ModelId);

        StringBuilder strWhere = new StringBuilder();
        string[] arrIndex = strColumnId.Split(',');

        DataTable dt = bllColumn.getColumnField(modelInfoModel.TableName, FieldName, colId);
        DataView dv = new DataView(dt);

        for (int i = 0; i < arrIndex.Length; i++)
        {
            // Restricts the view to the row whose ColId equals the current id; only that first
            // match is used.
            dv.RowFilter = "ColId=" + arrIndex[i];
            if (dv.Count > 0)
            {
                switch (dv[0]["FieldData"].ToString().ToLower())
                {
                    // Listbox fields hold several ids, so the condition is a like match on the id
                    // wrapped in pipes, e.g. "|5|".
                    case "listbox":
                        strWhere.Append(dv[0]["FieldName"].ToString() + "_Id[nvarchar](like)|" + arrIndex[i] + "|@or;");
                        break;
                    default:
                        strWhere.Append(dv[0]["FieldName"].ToString() + "_Id[Integer](=)" + arrIndex[i] + "@or;");
                        break;
                }
            }
        }
        // Drops the trailing "@or;", four characters long, left by the last appended condition.
        if (strWhere.ToString().EndsWith("@or;"))
        {
            strWhere.Remove(strWhere.Length - 4, 4);
        }
        return strWhere;
    }
}
