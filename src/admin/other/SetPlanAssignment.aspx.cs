/*
 * Builds the admin form for creating or editing one scheduled task and turns the form into two
 * encoded strings. DefaultBind fills every choice list and repeater from the data layer.
 * Button1_Click packs the chosen task type into ExecContent and the schedule into Content, then
 * adds or updates the record. GetShow reads those strings back into the controls. The two sides
 * must therefore keep the same separators: commas, pipes, dashes, equals signs and the ☂
 * character.
 */
using System;
using D.BLL;
using D.Common;
using D.Model;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class admin_other_SetPlanAssignment : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_PlanAssignment bllPlan = new D.BLL.B_PlanAssignment();
    /// <summary>
    /// Shared by both directions: Button1_Click fills this instance before saving, and GetShow
    /// replaces it with the record loaded for Id.
    /// </summary>
    private D.Model.M_PlanAssignment modelPlan = new D.Model.M_PlanAssignment();
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.BLL.B_Collection_Item bllCollectionItem = new D.BLL.B_Collection_Item();
    /// <summary>
    /// One pager instance serves several tables in DefaultBind, so each block there resets every
    /// pager field before calling GetPage.
    /// </summary>
    private D.Common.Pager page = new D.Common.Pager();
    private D.BLL.B_LabelToFile bllLabelToFile = new D.BLL.B_LabelToFile();
    private D.BLL.B_Search bllSearch = new D.BLL.B_Search();

    /// <summary>
    /// Zero means add mode and any other value means edit mode. It is set again from the query
    /// string on every request, postbacks included, so Button1_Click knows which mode it is in.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before any query-string handling or binding.
        bllAdmin.CheckIsLogin();
        // A missing or non-numeric Id, such as "abc", leaves Id at 0 because the parse error is
        // swallowed, so the page falls back to adding a new task.
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        // Controls are built only on the first request; on postbacks the submitted values must
        // survive for Button1_Click to read.
        if (!this.Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            this.P_Go.ImageUrl = "../images/p_go.gif";
            // Add mode starts with the current time; GetShow overwrites it in edit mode.
            txtStartTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            // Binding must come first, because GetShow can only select items that already exist in
            // the lists and repeaters.
            DefaultBind();
            if (Id != 0) GetShow();
        }
    }

    /// <summary>
    /// 绑定基本控件
    /// </summary>
    private void DefaultBind()
    {
        // The same model table feeds the checkbox list and all three repeaters, so each repeater
        // gets one row per model.
        DataTable dt = bllInfoModel.GetAll();
        for (int i = 0; i < dt.Rows.Count; i++)
            CheckInfoModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));

        // DataBind raises the item-bound handlers, which fill each row's column checkbox list.
        Repeater1.DataSource = dt;
        Repeater1.DataBind();

        RepModelInfo.DataSource = dt;
        RepModelInfo.DataBind();

        RepColumnInfo.DataSource = dt;
        RepColumnInfo.DataBind();

        //绑定采集配置
        dt = page.GetWhereTable("");
        // Each table below becomes a checkbox list whose item text is a display column and whose
        // value is that row's key, in descending key order.
        page.tableName = "D_Collection_Item";
        page.Id = "ItemId";
        page.pageSize = 10000000;
        page.strOrder = "ItemId desc";
        page.pageIndex = 1;
        DataTable dtC = page.GetPage(dt);
        for (int i = 0; i < dtC.Rows.Count; i++)
            CheckCollection.Items.Add(new ListItem(dtC.Rows[i]["Name"].ToString(), dtC.Rows[i]["ItemId"].ToString()));

        //绑定远程url
        dt = page.GetWhereTable("");
        page.tableName = "D_Collection_ListData";
        page.Id = "ItemId";
        page.pageSize = 10000000;
        page.strOrder = "ItemId desc";
        page.pageIndex = 1;
        DataTable dtC2 = page.GetPage(dt);
        for (int i = 0; i < dtC2.Rows.Count; i++)
            CheckCollectionListData.Items.Add(new ListItem(dtC2.Rows[i]["Name"].ToString(), dtC2.Rows[i]["ItemId"].ToString()));

        //绑定单网页
        dt.Clear();
        // Clearing these tables does not affect the list items already added, because the items
        // were built from copied string values.
        dtC.Clear();
        dt = page.GetWhereTable("");
        page.tableName = "D_SinglePage";
        page.Id = "Id";
        page.pageSize = 10000000;
        page.strOrder = "Id desc";
        page.pageIndex = 1;
        DataTable dtC1 = page.GetPage(dt);
        for (int i = 0; i < dtC1.Rows.Count; i++)
            CheckSinglepage.Items.Add(new ListItem(dtC1.Rows[i]["Title"].ToString(), dtC1.Rows[i]["Id"].ToString()));

        //绑定静态标签
        dt.Clear();
        dtC1.Clear();
        dt = page.GetWhereTable("");
        page.tableName = "D_LabelToFile";
        page.Id = "LabelId";
        page.pageSize = 10000000;
        page.strOrder = "LabelId desc";
        page.pageIndex = 1;
        DataTable dtLab = page.GetPage(dt);
        // The item text joins FileName and ExpandName with nothing between them, so "index" and
        // ".html" display as "index.html".
        for (int i = 0; i < dtLab.Rows.Count; i++)
            CheckLabelFile.Items.Add(new ListItem(dtLab.Rows[i]["FileName"].ToString() + dtLab.Rows[i]["ExpandName"].ToString(), dtLab.Rows[i]["LabelId"].ToString()));
        dt.Clear(); dtLab.Clear();

        //绑定搜索
        DataTable dtSearch = bllSearch.GetList();
        // Search entries come from the business layer rather than the pager and are listed as Name
        // and Id.
        for (int i = 0; i < dtSearch.Rows.Count; i++)
            CheckSearch.Items.Add(new ListItem(dtSearch.Rows[i]["Name"].ToString(), dtSearch.Rows[i]["Id"].ToString()));
    }
    /// <summary>
    /// Encodes the form into the model and saves it. The case labels must match the RadPlanType
    /// values and the switch in GetShow, or saved tasks will not reload into the form.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelPlan.Name = txtName.Text.Trim();
        // int.Parse throws if no type is selected, so a task type is required before anything is
        // saved.
        modelPlan.PlanType = int.Parse(this.RadPlanType.SelectedValue);
        string contextstr = string.Empty;
        // For a type with no case here, contextstr stays empty and is saved as an empty
        // ExecContent.
        switch (this.RadPlanType.SelectedValue)
        {
            case "1":
                // Stored as "mobile=" plus the radio value, for example "mobile=1". GetShow takes
                // the part after "=".
                contextstr = "mobile=" + this.radCreateMobile1.SelectedValue;
                break;
            case "2"://栏目生成
                // Selected model ids are joined with commas and the trailing comma is removed.
                // Choosing 3 and 5 with radio value 1 gives "3,5☂1"; choosing nothing gives "☂1".
                for (int i = 0; i < CheckInfoModel.Items.Count; i++)
                    if (CheckInfoModel.Items[i].Selected) contextstr += CheckInfoModel.Items[i].Value + ",";
                if (contextstr.StartsWith(",")) contextstr = contextstr.Substring(1, contextstr.Length - 1);
                if (contextstr.EndsWith(",")) contextstr = contextstr.Substring(0, contextstr.Length - 1);
                contextstr = contextstr + "☂" + this.radCreateMobile2.SelectedValue;
                break;
            case "3"://内容生成
                if (this.Repeater1.Items.Count > 0)
                {
                    for (int j = 0; j < this.Repeater1.Items.Count; j++)
                    {
                        // Each repeater row adds "modelId|radio|", then every checked column
                        // followed by "-", then ",". Model 1 with radio 1 and columns 4 and 6,
                        // plus model 2 with radio 0 and no columns, gives "1|1|4-6-,2|0|,". The
                        // trailing separators stay in place, and GetShow depends on that.
                        contextstr += ((TextBox)this.Repeater1.Items[j].FindControl("txtModelId")).Text + "|" + ((RadioButtonList)this.Repeater1.Items[j].FindControl("RadioCreate")).SelectedValue + "|";
                        CheckBoxList cbl = (CheckBoxList)this.Repeater1.Items[j].FindControl("CheckColumn");
                        if (cbl.Items.Count > 0)
                        {
                            for (int i = 0; i < cbl.Items.Count; i++)
                                if (cbl.Items[i].Selected) contextstr += cbl.Items[i].Value + "-";
                        }
                        contextstr += ",";
                    }
                }
                contextstr = contextstr + "☂" + this.radCreateMobile3.SelectedValue;
                break;
            case "4"://采集执行
                // Same comma-join as the model list, with no ☂ suffix. Picks 7 and 9 store "7,9";
                // no picks store "".
                for (int i = 0; i < CheckCollection.Items.Count; i++)
                    if (CheckCollection.Items[i].Selected) contextstr += CheckCollection.Items[i].Value + ",";
                if (contextstr.StartsWith(",")) contextstr = contextstr.Substring(1, contextstr.Length - 1);
                if (contextstr.EndsWith(","))
                    contextstr = contextstr.Substring(0, contextstr.Length - 1);
                break;
            case "13":// url采集
                for (int i = 0; i < CheckCollectionListData.Items.Count; i++)
                    if (CheckCollectionListData.Items[i].Selected) contextstr += CheckCollectionListData.Items[i].Value + ",";
                if (contextstr.StartsWith(",")) contextstr = contextstr.Substring(1, contextstr.Length - 1);
                if (contextstr.EndsWith(","))
                    contextstr = contextstr.Substring(0, contextstr.Length - 1);
                break;
            case "6"://单网页生成
                for (int i = 0; i < CheckSinglepage.Items.Count; i++)
                    if (CheckSinglepage.Items[i].Selected) contextstr += CheckSinglepage.Items[i].Value + ",";
                if (contextstr.StartsWith(",")) contextstr = contextstr.Substring(1, contextstr.Length - 1);
                if (contextstr.EndsWith(",")) contextstr = contextstr.Substring(0, contextstr.Length - 1);
                contextstr = contextstr + "☂" + this.radCreateMobile6.SelectedValue; ;
                break;
            case "7"://静态标签生成
                for (int i = 0; i < CheckLabelFile.Items.Count; i++)
                    if (CheckLabelFile.Items[i].Selected) contextstr += CheckLabelFile.Items[i].Value + ",";
                if (contextstr.StartsWith(",")) contextstr = contextstr.Substring(1, contextstr.Length - 1);
                if (contextstr.EndsWith(",")) contextstr = contextstr.Substring(0, contextstr.Length - 1);
                break;
            case "8"://搜索说明执行
                for (int i = 0; i < CheckSearch.Items.Count; i++)
                    if (CheckSearch.Items[i].Selected) contextstr += CheckSearch.Items[i].Value + ",";
                if (contextstr.StartsWith(",")) contextstr = contextstr.Substring(1, contextstr.Length - 1);
                if (contextstr.EndsWith(","))
                    contextstr = contextstr.Substring(0, contextstr.Length - 1);
                break;
            case "9"://生成新闻动态
                string contextstr2 = string.Empty;
                for (int j = 0; j < this.RepModelInfo.Items.Count; j++)
                {
                    // Every row is written, selected or not, as "modelId=count". For two rows this
                    // gives "1=10,2=5", and then "☂" and the radio value are appended.
                    contextstr2 += ((TextBox)this.RepModelInfo.Items[j].FindControl("txtModelId")).Text + "=" + ((TextBox)this.RepModelInfo.Items[j].FindControl("txtNum")).Text + ",";
                }
                if (contextstr2.EndsWith(",")) contextstr2 = contextstr2.Substring(0, contextstr2.Length - 1);
                contextstr = contextstr2 + "☂" + this.radCreateMobile9.SelectedValue;
                break;
            case "10"://生成标志栏目
                string contextstr3 = string.Empty;
                for (int j = 0; j < this.RepColumnInfo.Items.Count; j++)
                {
                    // Each row becomes "modelId=cols=count", where cols are the checked values
                    // joined by "|". Two rows could give "1=a$4|b$6=10,2==5": a row with no
                    // checked columns leaves an empty middle field. GetShow splits on "=" and
                    // reads fields 1 and 2.
                    contextstr3 += ((TextBox)this.RepColumnInfo.Items[j].FindControl("txtModelId")).Text + "=";
                    CheckBoxList cbl = (CheckBoxList)this.RepColumnInfo.Items[j].FindControl("CheckColumn");
                    for (int i = 0; i < cbl.Items.Count; i++)
                        if (cbl.Items[i].Selected) contextstr3 += cbl.Items[i].Value + "|";
                    if (contextstr3.EndsWith("|")) contextstr3 = contextstr3.Substring(0, contextstr3.Length - 1);
                    contextstr3 += "=" + ((TextBox)this.RepColumnInfo.Items[j].FindControl("txtNum")).Text + ",";
                }
                if (contextstr3.EndsWith(",")) contextstr3 = contextstr3.Substring(0, contextstr3.Length - 1);
                contextstr = contextstr3 + "☂" + this.radCreateMobile10.SelectedValue;
                break;
            case "11"://删除过期内容执行
                contextstr = this.txtDelDate.Text.Trim();
                break;
            case "12"://远程内容推送
                contextstr = this.txtUrl.Text.Trim();
                break;
            // Three "key=value" parts joined by ☂, such as "Folder=x☂File=y☂Days=7". GetShow reads
            // them back by position, so their order must not change.
            case "14":
                //备份数据库 旧的备份BAK文件删除
                contextstr = "Folder=" + this.txtFolder.Text.Trim() + "☂File=" + this.txtFile.Text.Trim() + "☂Days=" + this.txtbackdays.Text.Trim();
                break;
            case "20"://高级用户----SQL语句执行
                contextstr = txtSql.Text.Trim();
                break;

        }
        // The start time is parsed before the save. Text that DateTime.Parse cannot read throws at
        // this point, and nothing is stored.
        modelPlan.ExecContent = contextstr;
        modelPlan.ExecPlan = int.Parse(this.RadExecPlan.SelectedValue);
        modelPlan.StartTime = DateTime.Parse(this.txtStartTime.Text.Trim());
        string planContent = string.Empty;
        // Encodes the schedule. An option with no case here, including 4, saves an empty Content.
        switch (this.RadExecPlan.SelectedValue.ToString())
        {
            case "1":
                // The first field is the chosen daily option. Only option 3 carries a value, so
                // "3,5" means option 3 with 5 from txtDay; the other two store 0.
                if (this.RadDayRunPlan1.Checked) planContent = "1,0";
                else if (this.RadDayRunPlan2.Checked) planContent = "2,0";
                else planContent = "3," + this.txtDay.Text.Trim();
                break;
            case "2":
                // Stored as "weekNum|days," with the trailing comma kept, for example "2|1,3,5,".
                // GetShow adds a leading comma and searches for ",v,", so the last day needs that
                // trailing comma to match.
                planContent = this.txtWeekNum.Text.Trim() + "|";
                for (int i = 0; i < this.CheckWeek.Items.Count; i++)
                    if (CheckWeek.Items[i].Selected) planContent += CheckWeek.Items[i].Value + ",";
                break;
            case "3":
                // Stored as "1|text|months," or "2|first,second|months,", for example
                // "2|1,3|6,12,". GetShow tells the two forms apart by the first field.
                if (this.RadPlan31.Checked) planContent = "1|" + this.TextBox3.Text.Trim() + "|";
                else planContent = "2|" + this.DropDownList1.SelectedValue + "," + this.DropDownList2.SelectedValue + "|";
                for (int i = 0; i < this.CheckMonth.Items.Count; i++)
                    if (CheckMonth.Items[i].Selected) planContent += CheckMonth.Items[i].Value + ",";
                break;
            case "5":
                planContent = this.txtTimePlan5.Text.Trim();
                break;
            case "6":
                planContent = this.txtTimePlan6.Text.Trim();
                break;
        }
        modelPlan.Content = planContent;
        // ExecTime is set one day back, and UpdateTime is set to now, on every save, whether
        // adding or updating.
        modelPlan.ExecTime = DateTime.Now.AddDays(-1);
        modelPlan.AddTime = DateTime.Now;
        modelPlan.UpdateTime = DateTime.Now;
        // In add mode, Id takes the new record's id, so the "修改信息" link in the message opens the
        // record just created.
        if (Id == 0)
        {
            Id = bllPlan.Add(modelPlan);
            Function.AdminMsg(1, "<li>成功添加计划任务</li><li><a href='other/PlanAssignmentList.aspx'>返回计划任务列表</a> <a href='other/SetPlanAssignment.aspx?Id=" + Id + "'>修改信息</a> <a href='other/SetPlanAssignment.aspx'>继续添加</a></li>");
        }
        else
        {
            modelPlan.Id = Id;
            bllPlan.Update(modelPlan);
            Function.AdminMsg(1, "<li>成功修改计划任务</li><li><a href='other/PlanAssignmentList.aspx'>返回计划任务列表</a> <a href='other/SetPlanAssignment.aspx?Id=" + Id + "'>修改信息</a> <a href='other/SetPlanAssignment.aspx'>继续添加</a></li>");
        }
    }

    /// <summary>
    /// Reverses Button1_Click: it loads the record and selects the controls from the encoded
    /// strings. It runs only in edit mode and only after DefaultBind, because the lists must
    /// already hold their items.
    /// </summary>
    private void GetShow()
    {
        modelPlan = bllPlan.GetModel(Id);
        txtName.Text = modelPlan.Name;
        RadPlanType.SelectedValue = modelPlan.PlanType.ToString();
        string shtml = modelPlan.ExecContent;
        switch (modelPlan.PlanType)
        {
            case 1:
                // If the string has no "=", or the value is not one of the radio items, an
                // exception is thrown; it is swallowed and the default selection stays.
                try { this.radCreateMobile1.SelectedValue = shtml.Split('=')[1]; }
                catch { }
                break;
            case 2:
                // Wrapping the id list in commas lets every item be found as ",id,". Searching
                // "3,5" for "5" without them could also hit "15". The text before ☂ is ",3,5,"
                // here.
                string sno2 = "," + shtml.Split('☂')[0] + ",";
                for (int i = 0; i < CheckInfoModel.Items.Count; i++)
                {
                    if (sno2.IndexOf("," + CheckInfoModel.Items[i].Value + ",") != -1)
                        CheckInfoModel.Items[i].Selected = true;
                }
                try { this.radCreateMobile2.SelectedValue = shtml.Split('☂')[1]; }
                catch { }
                break;
            case 3:
                // Each repeater row scans the stored entries for its own model id. The trailing
                // empty entry from the final comma matches only a row whose id text is empty.
                if (Repeater1.Items.Count > 0)
                {
                    string strmid = "0";
                    for (int i = 0; i < Repeater1.Items.Count; i++)
                    {
                        strmid = ((TextBox)this.Repeater1.Items[i].FindControl("txtModelId")).Text;
                        string[] arrType = shtml.Split('☂')[0].Split(',');
                        foreach (string tmp in arrType)
                        {
                            string[] arrColumnId = tmp.Split('|');
                            if (strmid == arrColumnId[0])
                            {
                                ((RadioButtonList)this.Repeater1.Items[i].FindControl("RadioCreate")).SelectedValue = arrColumnId[1];
                                CheckBoxList cbl = (CheckBoxList)this.Repeater1.Items[i].FindControl("CheckColumn");
                                if (cbl.Items.Count > 0)
                                {
                                    // Given "4-6-", the code searches "-4-6-" for "-4-" and "-6-".
                                    // This works only because Button1_Click leaves a dash after
                                    // every column.
                                    string sno3 = "-" + arrColumnId[2];
                                    for (int j = 0; j < cbl.Items.Count; j++)
                                    {
                                        if (sno3.IndexOf("-" + cbl.Items[j].Value + "-") != -1)
                                            cbl.Items[j].Selected = true;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                try { this.radCreateMobile3.SelectedValue = shtml.Split('☂')[1]; }
                catch { }
                break;
            case 4:
                // Type 4, 13 and 7 strings have no ☂ part, so the whole string is wrapped in
                // commas and searched.
                shtml = "," + shtml + ",";
                for (int i = 0; i < CheckCollection.Items.Count; i++)
                {
                    if (shtml.IndexOf("," + CheckCollection.Items[i].Value + ",") != -1)
                        CheckCollection.Items[i].Selected = true;
                }
                break;
            case 13:
                shtml = "," + shtml + ",";
                for (int i = 0; i < CheckCollectionListData.Items.Count; i++)
                {
                    if (shtml.IndexOf("," + CheckCollectionListData.Items[i].Value + ",") != -1)
                        CheckCollectionListData.Items[i].Selected = true;
                }
                break;
            case 6:
                string sno6 = "," + shtml.Split('☂')[0] + ",";
                for (int i = 0; i < CheckSinglepage.Items.Count; i++)
                {
                    if (sno6.IndexOf("," + CheckSinglepage.Items[i].Value + ",") != -1)
                        CheckSinglepage.Items[i].Selected = true;
                }
                try { this.radCreateMobile6.SelectedValue = shtml.Split('☂')[1]; }
                catch { }
                break;
            case 7:
                shtml = "," + shtml + ",";
                for (int i = 0; i < CheckLabelFile.Items.Count; i++)
                {
                    if (shtml.IndexOf("," + CheckLabelFile.Items[i].Value + ",") != -1)
                        CheckLabelFile.Items[i].Selected = true;
                }
                break;
            case 9:
                for (int i = 0; i < RepModelInfo.Items.Count; i++)
                {
                    string strmid = ((TextBox)this.RepModelInfo.Items[i].FindControl("txtModelId")).Text;
                    string[] arrType = shtml.Split('☂')[0].Split(',');
                    for (int j = 0; j < arrType.Length; j++)
                    {
                        // Finds the row's "modelId=count" entry and copies the count into the row.
                        // Rows with no entry keep their default text.
                        if (arrType[j].Split('=')[0] == strmid)
                        {
                            ((TextBox)this.RepModelInfo.Items[i].FindControl("txtNum")).Text = arrType[j].Split('=')[1];
                            break;
                        }
                    }
                }
                try { this.radCreateMobile9.SelectedValue = shtml.Split('☂')[1]; }
                catch { }
                break;
            case 10:
                // The text before ☂ is "modelId=cols=count" entries. For "1=a$4|b$6=10", the list
                // "|a$4|b$6|" is searched for each "|value|" and the count 10 goes into txtNum.
                string html = shtml.Split('☂')[0];
                for (int i = 0; i < RepModelInfo.Items.Count; i++)
                {
                    string strmid = ((TextBox)this.RepColumnInfo.Items[i].FindControl("txtModelId")).Text;
                    string[] arrType = html.Split(',');
                    for (int j = 0; j < arrType.Length; j++)
                    {
                        CheckBoxList cbl = (CheckBoxList)this.RepColumnInfo.Items[i].FindControl("CheckColumn");
                        if (arrType[j].Split('=')[0] == strmid)
                        {
                            string sno10 = "|" + arrType[j].Split('=')[1] + "|";
                            for (int x = 0; x < cbl.Items.Count; x++)
                            {
                                if (sno10.IndexOf("|" + cbl.Items[x].Value + "|") != -1)
                                    cbl.Items[x].Selected = true;
                            }
                            ((TextBox)this.RepColumnInfo.Items[i].FindControl("txtNum")).Text = arrType[j].Split('=')[2];
                            break;
                        }
                    }
                }
                try { this.radCreateMobile10.SelectedValue = shtml.Split('☂')[1]; }
                catch { }
                break;
            case 11:
                this.txtDelDate.Text = shtml;
                break;
            case 12:
                this.txtUrl.Text = shtml;
                break;
            case 14:
                // Each ☂ part is split on "=" and field 1 is taken. A string with fewer than three
                // parts throws here, because this case has no try/catch.
                this.txtFolder.Text = shtml.Split('☂')[0].Split('=')[1];
                this.txtFile.Text = shtml.Split('☂')[1].Split('=')[1];
                this.txtbackdays.Text = shtml.Split('☂')[2].Split('=')[1];
                break;
            case 20:
                this.txtSql.Text = shtml;
                break;

        }
        // The schedule controls are restored after the task controls, from the separate Content
        // string.
        this.RadExecPlan.SelectedValue = modelPlan.ExecPlan.ToString();
        this.txtStartTime.Text = modelPlan.StartTime.ToString("yyyy-MM-dd HH:mm");
        string planstr = modelPlan.Content;
        switch (modelPlan.ExecPlan)
        {
            case 1:
                // The first comma field picks the radio button. Only the third option reads a
                // second field, for example "3,5" puts 5 into txtDay.
                if (planstr.Split(',')[0] == "1") this.RadDayRunPlan1.Checked = true;
                else if (planstr.Split(',')[0] == "2") this.RadDayRunPlan2.Checked = true;
                else
                {
                    this.RadDayRunPlan3.Checked = true;
                    this.txtDay.Text = planstr.Split(',')[1];
                }
                break;
            case 2:
                this.txtWeekNum.Text = planstr.Split('|')[0];
                for (int i = 0; i < CheckWeek.Items.Count; i++)
                {
                    // For "2|1,3,5,", this builds ",1,3,5," and ticks each day found as ",v,". A
                    // leading comma is added because the saved list starts without one.
                    string sno2 = "," + planstr.Split('|')[1];
                    if (sno2.IndexOf("," + CheckWeek.Items[i].Value + ",") != -1)
                        CheckWeek.Items[i].Selected = true;
                }
                break;
            case 3:
                if (planstr.Split('|')[0] == "1")
                {
                    this.RadPlan31.Checked = true;
                    this.TextBox3.Text = planstr.Split('|')[1];
                }
                else
                {
                    this.RadPlan32.Checked = true;
                    this.DropDownList1.SelectedValue = planstr.Split('|')[1].Split(',')[0];
                    this.DropDownList2.SelectedValue = planstr.Split('|')[1].Split(',')[1];
                }
                // The third "|" field holds the months, for example "6,12,", which becomes
                // ",6,12,". The first two fields were handled just above.
                string sno = "," + planstr.Split('|')[2];
                for (int i = 0; i < CheckMonth.Items.Count; i++)
                {
                    if (sno.IndexOf("," + CheckMonth.Items[i].Value + ",") != -1)
                        CheckMonth.Items[i].Selected = true;
                }
                break;
            case 5:
                this.txtTimePlan5.Text = planstr;
                break;
            case 6:
                this.txtTimePlan6.Text = planstr;
                break;
        }
        // Emits a script that calls SelPlanType once with each radio list name and its prefix, so
        // the page script runs for both loaded selections.
        LitMsg.Text = "<script>SelPlanType('RadPlanType','ExecContent_');SelPlanType('RadExecPlan','ExecPlan_');</script>";
    }

    /// <summary>
    /// Runs once for each data row of its repeater. Header and footer items are skipped because
    /// they carry no DataRowView. It fills the row's column checkbox list with Alias as text and
    /// ColId as value, which are the column ids that the content-generation case stores.
    /// </summary>
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            int id = int.Parse(dr["ModelId"].ToString());
            CheckBoxList a = (CheckBoxList)e.Item.FindControl("CheckColumn");
            DataTable dt = bllInfoModel.GetModelUseColumnField(dr["TableName"].ToString());
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                    a.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["ColId"].ToString()));
            }
        }
    }
    /// <summary>
    /// Same as Repeater1_ItemDataBound, except that each value is "Name$ColId", for example
    /// "Title$4". This form fills the column list of the flag-column encoding.
    /// </summary>
    protected void RepModelColumn_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            int id = int.Parse(dr["ModelId"].ToString());
            CheckBoxList a = (CheckBoxList)e.Item.FindControl("CheckColumn");
            DataTable dt = bllInfoModel.GetModelUseColumnField(dr["TableName"].ToString());
            if (dt.Rows.Count > 0)
            {
                // The "$" joins the name and the id, so the value holds no "|" or "=" of its own
                // unless the name contains one.
                for (int i = 0; i < dt.Rows.Count; i++)
                    a.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString() + "$" + dt.Rows[i]["ColId"].ToString()));
            }
        }
    }
}
