/*
 * Runs the admin page that regenerates the static pages of information items, limited to chosen
 * columns of one information model. Page_Load and the selection handlers fill three linked lists.
 * The first lists models, with the table name as value. The second lists the model's column-bound
 * fields, with "ColId,Name" as value. The third lists the columns for the chosen field, and
 * GetColumn reads the selected columns back as a comma list. Four button handlers pick items in
 * one of four ways: all of them, by Id range, the first N per column, or by a date range. When the
 * site's ServerThread is 1, a handler only fills static B_Create settings and redirects to
 * Create.aspx; otherwise it builds a filter string, pages through the matching rows per column,
 * calls CreateInfoPage for each row and reports progress through bllCreate.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;

/// <summary>
/// Implements IRequiresSessionState so session state is available to the page while its handlers
/// run.
/// </summary>
public class admin_create_CreateColumnInfo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Controls declared for the page markup; CssName receives the skin stylesheet link, and the
    /// list controls carry the selection that every handler reads.
    /// </summary>
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected ScriptManager ScriptManager1;
    protected RadioButtonList radCreateType;
    protected RadioButtonList RadioModel;
    protected ListBox ListFieldName;
    protected HtmlTableCell tdFieldName;
    protected ListBox ColumnList;
    protected Button Button2;
    protected TextBox txtStartID;
    protected TextBox txtEndID;
    protected Button Button4;
    protected TextBox txtTopNum;
    protected Button Button3;
    protected DropDownList DropTime;
    protected TextBox txtStartTime;
    protected TextBox txtEndTime;
    protected Button Button5;
    protected UpdatePanel UpdatePanel1;
    protected HtmlForm form1;

    /// <summary>
    /// Business and model objects are created fresh for each request, since the page instance lives
    /// for one request only; modelSite is replaced in Page_Load.
    /// </summary>
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Create bllCreate = new B_Create();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    B_Info bllInfo = new B_Info();
    B_Column bllColumn = new B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
    /// <summary>
    /// page keeps query state such as tableName, pageSize and pageIndex between calls, so a handler
    /// must set these before calling GetPage.
    /// </summary>
    Pager page = new Pager();
    B_Site bllSite = new B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    B_Field bllField = new B_Field();
    /// <summary>
    /// InfoId collects the Id strings of items already counted toward progress in Button4, Button3
    /// and Button5, and each of them clears it when finished; Button2 uses a local list for the
    /// same job.
    /// </summary>
    System.Collections.ArrayList InfoId = new System.Collections.ArrayList();

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request, postbacks included, before any list is filled or
        // any generation starts.
        this.bllAdmin.CheckIsLogin("CreateInfo");
        // Site settings are reloaded on each request because the button handlers read ServerThread
        // and InfoCreateNum from this.modelSite.
        this.modelSite = this.bllSite.GetModel();
        if (!this.Page.IsPostBack)
        {
            // The stylesheet path is built from the configured skin name; for example, a skin
            // named blue yields ../css/skin/blue/css.css.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            //显示模型
            System.Data.DataTable dtModel = new DataTable();
            dtModel = bllInfoModel.GetList();
            if (dtModel.Rows.Count > 0)
            {
                // Each model is listed with ModelName as text and TableName as value, and the rest
                // of the page uses that table name to look models up.
                for (int i = 0; i < dtModel.Rows.Count; i++)
                {
                    RadioModel.Items.Add(new ListItem(dtModel.Rows[i]["ModelName"].ToString(),dtModel.Rows[i]["TableName"].ToString()));
                }
                // The first model is preselected so that BindField below has a table name on the
                // first load.
                RadioModel.Items[0].Selected = true;
            }
            //显示字段
            BindField(RadioModel.SelectedValue);
        }
    }
    #region 绑定字段
    /// <summary>
    /// Appends one item per field of the model that is bound to columns, with Alias as text and
    /// "ColId,Name" as value, for example "12,Class"; the handlers split that value at the comma.
    /// It never clears the lists, so callers clear them first.
    /// </summary>
    private void BindField(string tablename)
    {

        System.Data.DataTable dt = bllInfoModel.GetModelUseColumnField(tablename);
        if (dt.Rows.Count > 0)
        {            
            for(int i=0;i<dt.Rows.Count;i++)
            {
                ListFieldName.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(),dt.Rows[i]["ColId"].ToString() + "," + dt.Rows[i]["Name"].ToString()));
            }
            // Selecting the first field and binding its columns straight away keeps ColumnList in
            // step with the field list without a further postback.
            ListFieldName.Items[0].Selected = true;
            BindColumn(tablename,dt.Rows[0]["Name"].ToString(),int.Parse(dt.Rows[0]["ColId"].ToString()));
        }
        // With zero or one field there is nothing to choose, so the field cell is hidden; the
        // style is removed again when a model with several fields is picked.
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
    /// Appends one item per column row for the given table, field and ColId, with CnName as text
    /// and ColId as value; GetColumn later returns these values. Existing items are kept, so
    /// callers clear ColumnList first.
    /// </summary>
    private void BindColumn(string tableName,string fieldName,int ColId)
    {
        System.Data.DataTable dt = bllColumn.getColumnField(tableName, fieldName,ColId);
        for (int i=0;i<dt.Rows.Count;i++)
        {
            ColumnList.Items.Add(new ListItem(dt.Rows[i]["CnName"].ToString(),dt.Rows[i]["ColId"].ToString()));
        }
       
    }
    #endregion
    #region 显示字段
    /// <summary>
    /// Changing the model rebinds the field list and, through BindField, the column list for that
    /// model's first field.
    /// </summary>
    protected void RadioModel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Both lists are cleared before rebinding, because BindField and BindColumn only append.
        ColumnList.Items.Clear();
        ListFieldName.Items.Clear();
        BindField(RadioModel.SelectedValue);
    }
    #endregion
    #region 选择了字段
    /// <summary>
    /// Changing the field rebinds ColumnList for the selected field of the current model.
    /// </summary>
    protected void ListFieldName_SelectedIndexChanged(object sender,EventArgs e)
    {
        ColumnList.Items.Clear();
        // Only the first selected field is used: its "ColId,Name" value is split, with index 1
        // giving the field name and index 0 the ColId passed to BindColumn.
        for (int i = 0; i < ListFieldName.Items.Count; i++)
        {
            if (ListFieldName.Items[i].Selected)
            {
                BindColumn(RadioModel.SelectedValue, ListFieldName.Items[i].Value.Split(',')[1],int.Parse(ListFieldName.Items[i].Value.Split(',')[0]));
                break;
            }
        }
    }
    #endregion
    #region 生成全部栏目的内容
    /// <summary>
    /// Generates every item in the selected columns. The chosen field and the column list are read
    /// before the ServerThread branch, so both paths use the same selection.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // OpenMobile is static, so it is reset to false on every click and set to true only when
        // radCreateType has the value "1"; otherwise an earlier request's choice would remain.
        D.BLL.B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
        {
            D.BLL.B_Create.OpenMobile = true;
        }
        // The model is looked up by the table name held as RadioModel's value.
        string _tableName = RadioModel.SelectedValue;
        D.Model.M_InfoModel model = bllInfoModel.GetModel(_tableName);
        string FieldName = string.Empty;
        int colId = 0;
        // FieldName stays empty and colId stays 0 when no field item is selected.
        if (ListFieldName.Items.Count > 0)
        {
            for (int i = 0; i < ListFieldName.Items.Count; i++)
            {
                if (ListFieldName.Items[i].Selected)
                {
                    FieldName = ListFieldName.Items[i].Value.Split(',')[1];
                    colId = int.Parse(ListFieldName.Items[i].Value.Split(',')[0]);
                    break;
                }
            }
        }
        // GetColumn returns the selected column IDs joined by commas, for example "3,5,9".
        string strColumnId = GetColumn();
        // With ServerThread 1, the work is handed to Create.aspx: the static B_Create settings
        // describe the job, and IsExecute marks it as running. ColumnCreateInfo 1 selects the
        // all-items mode, while the other handlers pass 2, 3 and 4.
        if (this.modelSite.ServerThread == 1)
        {
            if (D.BLL.B_Create.IsExecute)
            {
                // Shown when the static IsExecute already flags a job as running.
                D.Common.Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");
            }
            B_Create.strColumnId = strColumnId;
            B_Create.strModelId = model.ModelId.ToString();
            // Tatal -1 and ProgValue 0 start the job with no known total and no progress.
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "column";
            B_Create.ColumnCreateInfo = 1;
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            B_Create.FieldName = FieldName;
            B_Create.ColId = colId;
            // Response.Redirect with one argument ends the current response, so nothing after it
            // in this handler runs.
            Response.Redirect("Create.aspx");
        }
        else
        {
            // Inline path: progress is begun and set to 0 before the long loop, so the progress
            // display starts at zero.
            bllCreate.beginProgress();
            bllCreate.setProgress(0);
            string strWhere = string.Empty;
            int pageSize = this.modelSite.InfoCreateNum;
            // The model's field list is searched with RowFilter to see which optional columns
            // exist; each filter term is added only when its column is present.
            System.Data.DataView dv = new DataView(this.bllField.GetList(model.TableName));
            dv.RowFilter = "Name='Auditing'";
            string strFilter = string.Empty;
            if (dv.Count > 0)
            {
                // check starts at 3 and keeps that value when GetSplitInfo returns text that
                // int.Parse cannot read, because the empty catch swallows the error.
                int check = 3;
                try
                {
                    check = int.Parse(this.bllInfoModel.GetSplitInfo("Auditing", 0, model.Charge));
                }
                catch
                {
                }
                // Filter terms take the form Name[type](operator)value and are joined by "@and;"
                // before page.GetWhereTable receives them. With both columns present and check 3,
                // the result is "Auditing[Integer](>=)3@and;IsDelete[bit](=)False".
                strFilter = "Auditing[Integer](>=)" + check;
            }
            // Reusing the same DataView only changes its RowFilter; dv.Count then counts the rows
            // named IsDelete.
            dv.RowFilter = "Name='IsDelete'";
            if (dv.Count > 0)
            {
                if (strFilter.Length > 0)
                {
                    strFilter += "@and;IsDelete[bit](=)False";
                }
                else
                {
                    strFilter = "IsDelete[bit](=)False";
                }
            }



            // colIdArr drives the per-column loop, and idArr records Ids already counted, so an
            // item matched by several columns adds to progress only once.
            string[] colIdArr = strColumnId.Split(',');
            ArrayList idArr = new ArrayList();
            int i = 0;
            int j = 0;
            int EntiretyNum = 0;
            int prog = 0;
            int oldprog = 0;
            string StrWhere = string.Empty;
            // The condition for all selected columns is a chain of terms joined by "@or;", so when
            // a filter exists it is wrapped in "({...})" before joining with "@and;". This query
            // is used only to get the total.
            StringBuilder sb = GetColumnInfoColumnWhere(model.ModelId, FieldName, strColumnId,colId);
            if (strFilter.Length == 0)
            {
                StrWhere = sb.ToString();
            }
            else
            {
                StrWhere = strFilter + "@and;({" + sb.ToString() + "})";
            }
            // dt holds every matching row across all selected columns, and its RecordCount becomes
            // the total used for percentages.
            System.Data.DataTable dt = page.GetWhereTable(StrWhere);
            #region 生成全部信息
            page.tableName = _tableName;
            page.Id = "Id";
            page.strWhere = strWhere;
            page.pageSize = pageSize;
            // i is the overall total, and each progress value is EntiretyNum * 100 / i in integer
            // arithmetic; for example, 37 of 200 items gives 18.
            i = page.RecordCount(dt);
            bllCreate.setTatal(i);
            string columnId = string.Empty;
            D.Model.M_Column modelColumn = new D.Model.M_Column();
            // Each column is processed on its own so that CreateInfoPage receives that column's
            // M_Column model.
            for (int k = 0; k < colIdArr.Length; k++)
            {
                strWhere = string.Empty;
                columnId = colIdArr[k];
                modelColumn = this.bllColumn.GetModel(int.Parse(columnId));
                // A single column ID yields one term with no "@or;", so the per-column condition
                // is joined to strFilter without the grouping used for the total.
                StringBuilder sb1 = GetColumnInfoColumnWhere(model.ModelId, FieldName, columnId,colId);
                if (strFilter.Length == 0)
                {
                    StrWhere = sb1.ToString();
                }
                else
                {
                    StrWhere = strFilter + "@and;" + sb1.ToString();
                }
                // dt is replaced by this column's rows, which page then splits into pages of
                // InfoCreateNum rows.
                dt = page.GetWhereTable(StrWhere);
                int datacount = page.RecordCount(dt);
                // The page count is datacount / pageSize + 1 in integer division; for example, 25
                // rows with pageSize 10 gives 3, so indexes 1 to 3 are read.
                j = datacount / pageSize + 1;
                for (int _pageIndex = 1; _pageIndex <= j; _pageIndex++)
                {
                    // pageIndex must be set on page before GetPage, which reads it to return that
                    // slice of dt.
                    page.pageIndex = _pageIndex;
                    System.Data.DataTable dTable = page.GetPage(dt);
                    for (int m = 0; m < dTable.Rows.Count; m++)
                    {
                        // A page is generated for every row of every column, even when the same Id
                        // was already generated under another column; only the counting below is
                        // deduplicated.
                        bllCreate.CreateInfoPage(B_Create.OpenMobile, model, modelColumn, dTable.Rows[m],dTable);
                        if (idArr.IndexOf(dTable.Rows[m]["Id"].ToString()) == -1)
                        {
                            idArr.Add(dTable.Rows[m]["Id"].ToString());
                            EntiretyNum++;
                            prog = EntiretyNum * 100 / i;
                            // setProgress is called only when the integer percent changes, which
                            // limits it to about one call per percent.
                            if (oldprog != prog)
                            {
                                oldprog = prog;
                                bllCreate.setProgress(prog);
                            }
                        }
                    }
                }

            }
            #endregion
            // After all columns, progress is forced to 100, the progress run is finished and
            // bllCreate's hash table is cleared before the response ends.
            bllCreate.setProgress(100);
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            idArr.Clear();
            // Response.End ends the request here, so no page markup is sent after the inline
            // generation.
            Response.End();
        }

    }
    #endregion
    #region 生成全部栏目的范围ID内容
    /// <summary>
    /// Generates items of the selected columns whose Id lies between the two text boxes, inclusive;
    /// ColumnCreateInfo 2, startId and endId carry the same range to Create.aspx.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        D.BLL.B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
        {
            D.BLL.B_Create.OpenMobile = true;
        }
        // Both bounds are checked with CheckNumber, and an admin message is shown when either is
        // not numeric; the later int.Parse calls and the Id filter read the same trimmed text.
        if (!D.Common.Function.CheckNumber(txtStartID.Text.Trim()))
        {
            D.Common.Function.AdminMsg(0, "<li>开始ID只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!D.Common.Function.CheckNumber(txtEndID.Text.Trim()))
        {
            D.Common.Function.AdminMsg(0, "<li>结束ID只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }       
        string strColumnId = GetColumn();
        string _tableName = RadioModel.SelectedValue;
        // This handler keeps the model in the field modelInfoModel rather than in a local, and the
        // rest of the handler reads it from there.
        this.modelInfoModel = bllInfoModel.GetModel(_tableName);
        string FieldName = string.Empty;
        int colId = 0;
        if (ListFieldName.Items.Count > 0)
        {
            for (int i = 0; i < ListFieldName.Items.Count; i++)
            {
                if (ListFieldName.Items[i].Selected)
                {
                    FieldName = ListFieldName.Items[i].Value.Split(',')[1];
                    colId = int.Parse(ListFieldName.Items[i].Value.Split(',')[0]);
                    break;
                }
            }
        }

        if (this.modelSite.ServerThread == 1)
        {
            if (D.BLL.B_Create.IsExecute)
            {
                D.Common.Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");
            }
            B_Create.strColumnId = strColumnId;
            B_Create.strModelId = modelInfoModel.ModelId.ToString();
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "column";
            B_Create.ColumnCreateInfo = 2;
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            B_Create.startId = int.Parse(txtStartID.Text.Trim());
            B_Create.endId = int.Parse(txtEndID.Text.Trim());
            B_Create.FieldName = FieldName;
            B_Create.ColId = colId;
            Response.Redirect("Create.aspx");
        }
        else
        {
            bllCreate.beginProgress();
            bllCreate.setProgress(0);
            string strWhere = string.Empty;
            int pageSize = this.modelSite.InfoCreateNum;
            System.Data.DataView dv = new DataView(this.bllField.GetList(modelInfoModel.TableName));
            dv.RowFilter = "Name='Auditing'";
            string strFilter = string.Empty;
            if (dv.Count > 0)
            {
                int check = 3;
                try
                {
                    check = int.Parse(this.bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
                }
                catch
                {
                }
                strFilter = "Auditing[Integer](>=)" + check;
            }
            dv.RowFilter = "Name='IsDelete'";
            if (dv.Count > 0)
            {
                if (strFilter.Length > 0)
                {
                    strFilter += "@and;IsDelete[bit](=)False";
                }
                else
                {
                    strFilter = "IsDelete[bit](=)False";
                }
            }

            // The Id range is appended whether or not other terms exist, so strFilter is never
            // empty from here on. For example, 100 and 150 give
            // "Id[Integer](>=)100@and;Id[Integer](<=)150".
            if (strFilter.Length > 0)
            {
                strFilter = strFilter + "@and;Id[Integer](>=)" + txtStartID.Text.Trim() + "@and;Id[Integer](<=)" + txtEndID.Text.Trim();
            }
            else
            {
                strFilter = "Id[Integer](>=)" + txtStartID.Text.Trim() + "@and;Id[Integer](<=)" + txtEndID.Text.Trim();
            }

            string[] colIdArr = strColumnId.Split(',');
            int i = 0;
            int j = 0;
            int EntiretyNum = 0;
            int prog = 0;
            int oldprog = 0;
            string StrWhere = string.Empty;
            StringBuilder sb = GetColumnInfoColumnWhere(modelInfoModel.ModelId, FieldName, strColumnId,colId);
            if (strFilter.Length == 0)
            {
                StrWhere = sb.ToString();
            }
            else
            {
                StrWhere = strFilter + "@and;({" + sb.ToString() + "})";
            }
            System.Data.DataTable dt = page.GetWhereTable(StrWhere);
            #region 生成全部信息
            page.tableName = _tableName;
            page.Id = "Id";
            page.strWhere = strWhere;
            page.pageSize = pageSize;
            i = page.RecordCount(dt);
            bllCreate.setTatal(i);
            int ColId = 0;
            D.Model.M_Column modelColumn = new D.Model.M_Column();
            for (int k = 0; k < colIdArr.Length; k++)
            {
                StrWhere = string.Empty;
                // ColId is the loop's column number, separate from colId, which is the ColId of
                // the selected field passed to GetColumnInfoColumnWhere.
                ColId = int.Parse(colIdArr[k]);
                modelColumn = this.bllColumn.GetModel(ColId);
                StringBuilder sb1 = GetColumnInfoColumnWhere(modelInfoModel.ModelId, FieldName, ColId.ToString(),colId);
                if (strFilter.Length == 0)
                {
                    StrWhere = sb1.ToString();
                }
                else
                {
                    StrWhere = strFilter + "@and;" + sb1.ToString();
                }
                dt = page.GetWhereTable(StrWhere);
                int datacount = page.RecordCount(dt);
                j = datacount / pageSize + 1;
                for (int _pageIndex = 1; _pageIndex <= j; _pageIndex++)
                {
                    page.pageIndex = _pageIndex;
                    System.Data.DataTable dTable = page.GetPage(dt);
                    for (int m = 0; m < dTable.Rows.Count; m++)
                    {
                        bllCreate.CreateInfoPage(B_Create.OpenMobile, modelInfoModel, modelColumn, dTable.Rows[m],dTable);
                        // Deduplication here uses the InfoId field instead of a local list, and
                        // the field is cleared at the end of the handler.
                        if (InfoId.IndexOf(dTable.Rows[m]["Id"].ToString()) == -1)
                        {
                            InfoId.Add(dTable.Rows[m]["Id"].ToString());
                            EntiretyNum++;
                            prog = EntiretyNum * 100 / i;
                            if (oldprog != prog)
                            {
                                oldprog = prog;
                                bllCreate.setProgress(prog);
                            }
                        }
                    }

                }

            }
            #endregion
            bllCreate.setProgress(100);
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            InfoId.Clear();
            Response.End();
        }

    }
    #endregion
    #region 生成每个栏目最新多少条信息
    /// <summary>
    /// For each selected column, generates only the first page of its rows, with the page size
    /// taken from txtTopNum; ColumnCreateInfo 3 and newNum pass that number to Create.aspx.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        D.BLL.B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
        {
            D.BLL.B_Create.OpenMobile = true;
        }
        if (!D.Common.Function.CheckNumber(txtTopNum.Text.Trim()))
        {
            D.Common.Function.AdminMsg(0, "<li>最新多少条只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        string strColumnId = GetColumn();
        string _tableName = RadioModel.SelectedValue;
        this.modelInfoModel = bllInfoModel.GetModel(_tableName);
        string FieldName = string.Empty;
        int colId = 0;
        if (ListFieldName.Items.Count > 0)
        {
            for (int i = 0; i < ListFieldName.Items.Count; i++)
            {
                if (ListFieldName.Items[i].Selected)
                {
                    FieldName = ListFieldName.Items[i].Value.Split(',')[1];
                    colId = int.Parse(ListFieldName.Items[i].Value.Split(',')[0]);
                    break;
                }
            }
        }
        if (this.modelSite.ServerThread == 1)
        {
            if (D.BLL.B_Create.IsExecute)
            {
                D.Common.Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");
            }
            B_Create.strColumnId = GetColumn();
            B_Create.strModelId = modelInfoModel.ModelId.ToString();
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "column";
            B_Create.ColumnCreateInfo = 3;
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            B_Create.newNum = int.Parse(txtTopNum.Text.Trim());
            B_Create.FieldName = FieldName;
            B_Create.ColId = colId;
            Response.Redirect("Create.aspx");
        }
        else
        {
            bllCreate.beginProgress();
            bllCreate.setProgress(0);
            string strWhere = string.Empty;
            int pageSize = this.modelSite.InfoCreateNum;
            System.Data.DataView dv = new DataView(this.bllField.GetList(this.modelInfoModel.TableName));
            dv.RowFilter = "Name='Auditing'";
            string strFilter = string.Empty;
            if (dv.Count > 0)
            {
                int check = 3;
                try
                {
                    check = int.Parse(this.bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
                }
                catch
                {
                }
                strFilter = "Auditing[Integer](>=)" + check;
            }
            dv.RowFilter = "Name='IsDelete'";
            if (dv.Count > 0)
            {
                if (strFilter.Length > 0)
                {
                    strFilter += "@and;IsDelete[bit](=)False";
                }
                else
                {
                    strFilter = "IsDelete[bit](=)False";
                }
            }

           

            string[] colIdArr = strColumnId.Split(',');
            int i = 0;
            int EntiretyNum = 0;
            int prog = 0;
            int oldprog = 0;
            string StrWhere = string.Empty;
            StringBuilder sb = GetColumnInfoColumnWhere(modelInfoModel.ModelId, FieldName, strColumnId,colId);
            if (strFilter.Length == 0)
            {
                StrWhere = sb.ToString();
            }
            else
            {
                StrWhere = strFilter + "@and;({" + sb.ToString() + "})";
            }
            System.Data.DataTable dt = page.GetWhereTable(StrWhere);
            #region 生成最新多少条的信息
            page.tableName = _tableName;
            page.Id = "Id";
            // pageSize is the requested count and pageIndex stays 1, so each GetPage below returns
            // at most that many rows of a column.
            page.pageSize = int.Parse(txtTopNum.Text.Trim());
            page.pageIndex = 1;
            string columnId = string.Empty;
            D.Model.M_Column modelColumn = new D.Model.M_Column();

            int EntiretyCount = 0;
            int dataCount = 0;
            // The first pass only counts: for each column it adds the size of the first page,
            // capped at pageSize, so the total matches what the second pass generates. For
            // example, columns with 4 and 30 rows and a count of 10 give 14.
            for (int m = 0; m < colIdArr.Length; m++)
            {
                StringBuilder sb2 = GetColumnInfoColumnWhere(modelInfoModel.ModelId, FieldName, colIdArr[m],colId);
                if (strFilter.Length == 0)
                {
                    StrWhere = sb2.ToString();
                }
                else
                {
                    StrWhere = strFilter + "@and;({" + sb2.ToString() + "})";
                }
                dt = page.GetWhereTable(StrWhere);

                dataCount = page.GetPage(dt).Rows.Count;
                if (dataCount > page.pageSize)
                {
                    EntiretyCount += page.pageSize;
                }
                else
                {
                    EntiretyCount += dataCount;
                }
            }
            // setTatal receives this sum, and progress below is EntiretyNum * 100 / EntiretyCount.
            bllCreate.setTatal(EntiretyCount);
            for (int k = 0; k < colIdArr.Length; k++)
            {
                columnId = colIdArr[k];
                modelColumn = this.bllColumn.GetModel(int.Parse(columnId));
                StringBuilder sb1 = GetColumnInfoColumnWhere(modelInfoModel.ModelId, FieldName, columnId,colId);
                if (strFilter.Length == 0)
                {
                    StrWhere = sb1.ToString();
                }
                else
                {
                    StrWhere = strFilter + "@and;" + sb1.ToString();
                }
                dt = page.GetWhereTable(StrWhere);
                int totalRecords = page.RecordCount(dt);
                i = totalRecords / pageSize + 1;


                // One GetPage call per column, using the pageIndex 1 set before the first pass,
                // gives the rows to generate.
                System.Data.DataTable dTable = page.GetPage(dt);
                for (int m = 0; m < dTable.Rows.Count; m++)
                {
                    bllCreate.CreateInfoPage(B_Create.OpenMobile, modelInfoModel, modelColumn, dTable.Rows[m], dTable);
                    if (InfoId.IndexOf(dTable.Rows[m]["Id"].ToString()) == -1)
                    {
                        InfoId.Add(dTable.Rows[m]["Id"].ToString());
                        EntiretyNum++;
                        prog = EntiretyNum * 100 / EntiretyCount;
                        if (oldprog != prog)
                        {
                            oldprog = prog;
                            bllCreate.setProgress(prog);
                        }
                    }
                }
            }
            #endregion
            bllCreate.setProgress(100);
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            InfoId.Clear();
            Response.End();
        }

    }
    #endregion
    #region 生成每个栏目从开始时间到现在时间的信息
    /// <summary>
    /// Generates items of the selected columns whose date field lies between the start and end
    /// times, with the date column named by DropTime's selected value; ColumnCreateInfo 4,
    /// timeType, startDate and endDate pass this to Create.aspx.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        D.BLL.B_Create.OpenMobile = false;
        if (radCreateType.SelectedValue == "1")
        {
            D.BLL.B_Create.OpenMobile = true;
        }
        // DateTime.Parse only validates the text; the parsed value is discarded, and the trimmed
        // text itself goes into the filter or into B_Create.
        try
        {
            System.DateTime.Parse(txtStartTime.Text.Trim());
        }
        catch
        {
            D.Common.Function.AdminMsg(0, "<li>开始时间格式不对</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        try
        {
            System.DateTime.Parse(txtEndTime.Text.Trim());
        }
        catch
        {
            D.Common.Function.AdminMsg(0, "<li>结束时间格式不对</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        string FieldName = string.Empty;
        int colId = 0;
        if (ListFieldName.Items.Count > 0)
        {
            for (int i = 0; i < ListFieldName.Items.Count; i++)
            {
                if (ListFieldName.Items[i].Selected)
                {
                    FieldName = ListFieldName.Items[i].Value.Split(',')[1];
                    colId = int.Parse(ListFieldName.Items[i].Value.Split(',')[0]);
                    break;
                }
            }
        }
        string _tableName = RadioModel.SelectedValue;
        modelInfoModel = bllInfoModel.GetModel(_tableName);
        string strColumnId = this.GetColumn();
        if (this.modelSite.ServerThread == 1)
        {
            if (D.BLL.B_Create.IsExecute)
            {
                D.Common.Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");
            }
            B_Create.strColumnId = strColumnId;
            B_Create.strModelId = modelInfoModel.ModelId.ToString();
            B_Create.Tatal = -1;
            B_Create.CreateValue = "info";
            B_Create.ModelOrColumn = "column";
            B_Create.ColumnCreateInfo = 4;
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            B_Create.timeType = this.DropTime.SelectedValue;
            B_Create.startDate = txtStartTime.Text.Trim();
            B_Create.endDate = txtEndTime.Text.Trim();
            B_Create.FieldName = FieldName;
            B_Create.ColId = colId;
            Response.Redirect("Create.aspx");
        }
        else
        {
            bllCreate.beginProgress();
            bllCreate.setProgress(0);
            string strWhere = string.Empty;
            int pageSize = this.modelSite.InfoCreateNum;
            System.Data.DataView dv = new DataView(this.bllField.GetList(modelInfoModel.TableName));
            dv.RowFilter = "Name='Auditing'";
            string strFilter = string.Empty;
            if (dv.Count > 0)
            {
                int check = 3;
                try
                {
                    check = int.Parse(this.bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
                }
                catch
                {
                }
                strFilter = "Auditing[Integer](>=)" + check;
            }
            dv.RowFilter = "Name='IsDelete'";
            if (dv.Count > 0)
            {
                if (strFilter.Length > 0)
                {
                    strFilter += "@and;IsDelete[bit](=)False";
                }
                else
                {
                    strFilter = "IsDelete[bit](=)False";
                }
            }

            if (strFilter.Length > 0)
            {
                // Both bounds use DropTime's value as the column name and the trimmed text as
                // given, with >= and <=, so the range includes both ends.
                strFilter = strFilter + "@and;" + this.DropTime.SelectedValue + "[datetime](>=)" + txtStartTime.Text.Trim() + "@and;" + this.DropTime.SelectedValue + "[datetime](<=)" + txtEndTime.Text.Trim();
            }
            else
            {
                strFilter = this.DropTime.SelectedValue + "[datetime](>=)" + txtStartTime.Text.Trim() + "@and;" + this.DropTime.SelectedValue + "[datetime](<=)" + txtEndTime.Text.Trim();
            }

           
            string[] colIdArr = strColumnId.Split(',');
            int i = 0;
            int j = 0;
            int EntiretyNum = 0;
            int prog = 0;
            int oldprog = 0;
            StringBuilder sb = GetColumnInfoColumnWhere(modelInfoModel.ModelId, FieldName, strColumnId,colId);
            string StrWhere = string.Empty;
            if (strFilter.Length == 0)
            {
                StrWhere = sb.ToString();
            }
            else
            {
                StrWhere = strFilter + "@and;({" + sb.ToString() + "})";
            }
            System.Data.DataTable dt = page.GetWhereTable(StrWhere);
            #region 生成全部信息
            page.tableName = _tableName;
            page.Id = "Id";
            page.strWhere = strWhere;
            page.pageSize = pageSize;
            i = page.RecordCount(dt);
            bllCreate.setTatal(i);
            string columnId = string.Empty;
            D.Model.M_Column modelColumn = new D.Model.M_Column();
            for (int k = 0; k < colIdArr.Length; k++)
            {

                StrWhere = string.Empty;
                columnId = colIdArr[k];
                modelColumn = this.bllColumn.GetModel(int.Parse(columnId));
                StringBuilder sb1 = GetColumnInfoColumnWhere(modelInfoModel.ModelId, FieldName, columnId,colId);
                if (strFilter.Length == 0)
                {
                    StrWhere = sb1.ToString();
                }
                else
                {
                    StrWhere = strFilter + "@and;" + sb1.ToString();
                }
                dt = page.GetWhereTable(StrWhere);
                int datacount = page.RecordCount(dt);
                j = datacount / pageSize + 1;
                for (int _pageIndex = 1; _pageIndex <= j; _pageIndex++)
                {
                    page.pageIndex = _pageIndex;
                    System.Data.DataTable dTable = page.GetPage(dt);
                    for (int m = 0; m < dTable.Rows.Count; m++)
                    {
                        bllCreate.CreateInfoPage(B_Create.OpenMobile, modelInfoModel, modelColumn, dTable.Rows[m], dTable);
                        if (InfoId.IndexOf(dTable.Rows[m]["Id"].ToString()) == -1)
                        {
                            InfoId.Add(dTable.Rows[m]["Id"].ToString());
                            EntiretyNum++;
                            prog = EntiretyNum * 100 / i;
                            if (oldprog != prog)
                            {
                                oldprog = prog;
                                bllCreate.setProgress(prog);
                            }
                        }
                    }
                }

            }
            #endregion
            bllCreate.setProgress(100);
            bllCreate.finishProgress();
            bllCreate.ClearHashTable();
            InfoId.Clear();
            Response.End();
        }
    }
    #endregion
    #region 得到选择的栏目ID的列表
    /// <summary>
    /// Joins the values of all selected ColumnList items with commas, then trims a trailing comma
    /// and a leading one if present; for example, selections 3, 5 and 9 give "3,5,9". When nothing
    /// is selected, it shows an admin message.
    /// </summary>
    private string GetColumn()
    {
        string strColumnId = string.Empty;
        for (int j = 0; j < this.ColumnList.Items.Count; j++)
        {
            if (ColumnList.Items[j].Selected)
            {
                strColumnId += this.ColumnList.Items[j].Value + ",";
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
        if (strColumnId.Length == 0)
        {
            D.Common.Function.AdminMsg(0, "<li>请选择具体栏目</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        return strColumnId;
    }
    #endregion

    /// <summary>
    /// 得到Where的过滤
    /// </summary>
    /// <param name="ModelId">模块ID</param>
    /// <param name="FieldName">字段名</param>
    /// <param name="strColumnId">栏目列表</param>
    /// <returns></returns>
    private StringBuilder GetColumnInfoColumnWhere(int ModelId,string FieldName, string strColumnId,int colId)
    {
        // Looks up the model by ModelId to get its table name, then loads the column rows for that
        // table, field and colId; each requested ID is matched against those rows with a RowFilter
        // on ColId.
        D.Model.M_InfoModel _modelInfoModel = bllInfoModel.GetModel(ModelId);
        StringBuilder StrWhereBuilder = new StringBuilder();
        // Splitting "3,5,9" gives three IDs; an ID with no matching row adds nothing, so the
        // result can be empty.
        string[] colIdArr = strColumnId.Split(',');
        System.Data.DataTable dt = bllColumn.getColumnField(_modelInfoModel.TableName, FieldName, colId);
        System.Data.DataView dv = new DataView(dt);
        for (int j = 0; j < colIdArr.Length; j++)
        {
            dv.RowFilter = "ColId=" + colIdArr[j];
            if (dv.Count > 0)
            {
                // The column row's FieldData decides the test. For "listbox", the FieldName_Id
                // column holds IDs between bars as text and is matched with like |ID|; any other
                // type is compared as an integer. For example, FieldName Class and ID 5 give
                // Class_Id[Integer](=)5.
                switch (dv[0]["FieldData"].ToString().ToLower())
                {
                    case "listbox":
                        StrWhereBuilder.Append(dv[0]["FieldName"].ToString() + "_Id[nvarchar](like)|" + colIdArr[j] + "|@or;");
                        break;
                    default:
                        StrWhereBuilder.Append(dv[0]["FieldName"].ToString() + "_Id[Integer](=)" + colIdArr[j] + "@or;");
                        break;
                }

            }
        }
        // Every term ends with "@or;", so the last four characters are cut, leaving the terms
        // joined by "@or;".
        if (StrWhereBuilder.ToString().EndsWith("@or;"))
        {
            StrWhereBuilder.Remove(StrWhereBuilder.Length - 4, 4);
        }
        return StrWhereBuilder;
    }
}
