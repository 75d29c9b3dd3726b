/*
 * Edits the settings for one-click generation: the index option, the models whose column files are
 * built, the chosen columns per model, the page counts per model, and the single pages. Page_Load
 * fills three repeaters from the same model table, plus a checkbox list of single pages. GetShow
 * then marks those controls from the stored rule. Button1_Click flattens the controls into
 * delimited strings and hands them to saveFile. GetShow parses those same formats back, so both
 * sides must change together.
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
using D.Common;
using D.Model;

public partial class admin_other_setcreatetatal : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_SinglePage bllSinglePage = new B_SinglePage();
    /// <summary>
    /// Paging helper, used here only to fetch all single pages at once.
    /// </summary>
    D.Common.Pager page = new D.Common.Pager();
    B_Create_Rule bllCreateRule = new B_Create_Rule();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            DataTable dt = bllInfoModel.GetAll();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Checkbox values are model ids. They are joined with commas on save and matched
                // the same way on load.
                CheckModel.Items.Add(new ListItem(dt.Rows[i]["ModelName"].ToString(), dt.Rows[i]["ModelId"].ToString()));
            }
            // The same table drives all three repeaters, so item i of each one stands for the same
            // model; the index-based loops in GetShow depend on this.
            RepColumn.DataSource = dt;
            RepColumn.DataBind();
            RepModelInfo.DataSource = dt;
            RepModelInfo.DataBind();
            RepColumnInfo.DataSource = dt;
            RepColumnInfo.DataBind();
            BindSinglePage();
            // Must follow the bindings above, since it selects items that exist only once the
            // lists are filled.
            GetShow();
        }
    }
    /// <summary>
    /// 绑定单页
    /// </summary>
    private void BindSinglePage()
    {
        DataTable where = page.GetWhereTable("");
        page.tableName = "D_SinglePage";
        page.Id = "Id";
        // A page size far above any likely row count returns every single page in one page.
        page.pageSize = 10000000;
        page.strOrder = "Id desc";
        page.pageIndex = 1;
        DataTable dt = page.GetPage(where);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            CheckSinglePage.Items.Add(new ListItem(dt.Rows[i]["Title"].ToString(), dt.Rows[i]["Id"].ToString()));
        }
        where.Clear();
        where.Dispose();
    }
    protected void RepModelColumn_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header and footer items carry no data row, so only data items get their column list
        // filled.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            System.Data.DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
            int ModelId = int.Parse(dr["ModelId"].ToString());
            CheckBoxList CheckColumn = (CheckBoxList)e.Item.FindControl("CheckColumn");
            DataTable dt = bllInfoModel.GetModelUseColumnField(dr["TableName"].ToString());
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each value is Name$ColId, e.g. news$12, so the column name and id are stored
                    // together in the saved rule.
                    CheckColumn.Items.Add(new ListItem(dt.Rows[i]["Alias"].ToString(), dt.Rows[i]["Name"].ToString() + "$" + dt.Rows[i]["ColId"].ToString()));
                }
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string Index = RadIndex.SelectedValue;
        string Model = string.Empty;
        //栏目生成文件名处理
        for (int i = 0; i < CheckModel.Items.Count; i++)
        {
            if (CheckModel.Items[i].Selected)
            {
                Model = Model + CheckModel.Items[i].Value + ",";
            }
        }
        // Drops the trailing comma; with nothing checked, Model stays empty.
        if (Model.EndsWith(","))
        {
            Model = Model.Substring(0, Model.Length - 1);
        }

        //栏目信息
        string Column = string.Empty;
        // Builds ModelId=value|value per model, joined by commas. E.g. model 3 with two columns
        // checked and model 5 with none gives 3=news$12|news$13,5= after the final trim.
        for (int i = 0; i < RepColumn.Items.Count; i++)
        {
            Column = Column + ((System.Web.UI.WebControls.TextBox)RepColumn.Items[i].FindControl("txtModelId")).Text + "=";
            CheckBoxList CheckColumn = (CheckBoxList)RepColumn.Items[i].FindControl("CheckColumn");
            for (int j = 0; j < CheckColumn.Items.Count; j++)
            {
                if (CheckColumn.Items[j].Selected)
                {
                    Column = Column + CheckColumn.Items[j].Value + "|";
                }
            }
            if (Column.EndsWith("|"))
            {
                Column = Column.Substring(0, Column.Length - 1);
            }
            Column += ",";
        }
        if (Column.EndsWith(","))
        {
            Column = Column.Substring(0, Column.Length - 1);
        }

        //内容页生成文件名处理
        string ModelInfo = string.Empty;
        // One ModelId=count pair per model from txtNum, e.g. 3=10,5=20. The text is stored as
        // typed.
        for (int i = 0; i < RepModelInfo.Items.Count; i++)
        {
            ModelInfo = ModelInfo + ((System.Web.UI.WebControls.TextBox)RepModelInfo.Items[i].FindControl("txtModelId")).Text + "=" + ((System.Web.UI.WebControls.TextBox)RepModelInfo.Items[i].FindControl("txtNum")).Text + ",";
        }
        if (ModelInfo.EndsWith(","))
        {
            ModelInfo = ModelInfo.Substring(0, ModelInfo.Length - 1);
        }

        //栏目分页信息
        string ColumnInfo = string.Empty;
        // Three fields per model: ModelId=columns=count, e.g. 3=news$12|news$13=5. GetShow reads
        // the count as the third part after splitting on '='.
        for (int i = 0; i < RepColumnInfo.Items.Count; i++)
        {
            ColumnInfo = ColumnInfo + ((System.Web.UI.WebControls.TextBox)RepColumnInfo.Items[i].FindControl("txtModelId")).Text + "=";
            CheckBoxList CheckColumn = (CheckBoxList)RepColumnInfo.Items[i].FindControl("CheckColumn");
            for (int j = 0; j < CheckColumn.Items.Count; j++)
            {
                if (CheckColumn.Items[j].Selected)
                {
                    ColumnInfo = ColumnInfo + CheckColumn.Items[j].Value + "|";
                }
            }
            if (ColumnInfo.EndsWith("|"))
            {
                ColumnInfo = ColumnInfo.Substring(0, ColumnInfo.Length - 1);
            }
            ColumnInfo = ColumnInfo + "=" + ((System.Web.UI.WebControls.TextBox)RepColumnInfo.Items[i].FindControl("txtNum")).Text + ",";
        }
        if (ColumnInfo.EndsWith(","))
        {
            ColumnInfo = ColumnInfo.Substring(0, ColumnInfo.Length - 1);
        }

        string SinglePage = string.Empty;
        for (int i = 0; i < CheckSinglePage.Items.Count; i++)
        {
            if (CheckSinglePage.Items[i].Selected)
            {
                SinglePage = SinglePage + CheckSinglePage.Items[i].Value + ",";
            }
        }
        if (SinglePage.EndsWith(","))
        {
            SinglePage = SinglePage.Substring(0, SinglePage.Length - 1);
        }
        // GetShow expects readFile to return these strings in one row, under the columns Index,
        // Model, Column, ModelInfo, ColumnInfo and SinglePage.
        bllCreateRule.saveFile(Index, Model, Column, ModelInfo, ColumnInfo, SinglePage,"false");
        D.Common.Function.AdminMsg(1, "<li>成功设置一键生成</li><li><a href='other/setcreatetatal.aspx'>返回一键生成</a></li>");
    }
    private void GetShow()
    {
        // Settings come from the first row only.
        DataTable dt = bllCreateRule.readFile();
        RadIndex.SelectedValue = dt.Rows[0]["Index"].ToString();

        string modelid;
        for (int j = 0; j < CheckModel.Items.Count; j++)
        {
            // Wrapping both the stored list and the value in commas makes the match exact, so id 1
            // is not found inside 11,21.
            if (("," + dt.Rows[0]["Model"].ToString()+",").IndexOf("," + CheckModel.Items[j].Value + ",") != -1)
            {
                CheckModel.Items[j].Selected = true;
            }
        }
        for (int i = 0; i < RepColumn.Items.Count; i++)
        {
            modelid = ((System.Web.UI.WebControls.TextBox)RepColumn.Items[i].FindControl("txtModelId")).Text;
            Response.Write("");
            // Each comma part is ModelId=columns. The first part whose id equals this item's
            // txtModelId sets the checks and stops the search.
            string[] arrc = dt.Rows[0]["Column"].ToString().Split(',');
            for (int j = 0; j < arrc.Length; j++)
            {
                CheckBoxList CheckColumn = (CheckBoxList)RepColumn.Items[i].FindControl("CheckColumn");
                if (arrc[j].Split('=')[0] == modelid)
                {
                    // Pipes wrap both sides, so news$1 does not match news$12.
                    string str = "|" + arrc[j].Split('=')[1] + "|";
                    for (int x = 0; x < CheckColumn.Items.Count; x++)
                    {
                        if (str.IndexOf("|" + CheckColumn.Items[x].Value + "|") != -1)
                        {
                            CheckColumn.Items[x].Selected = true;
                        }
                    }
                    break;
                }
            }
        }
        for (int i = 0; i < RepModelInfo.Items.Count; i++)
        {
            modelid = ((System.Web.UI.WebControls.TextBox)RepModelInfo.Items[i].FindControl("txtModelId")).Text;
            string[] arrc = dt.Rows[0]["ModelInfo"].ToString().Split(',');
            for (int j = 0; j < arrc.Length; j++)
            {
                // A model with no part in the rule keeps the default text in txtNum.
                if (arrc[j].Split('=')[0] == modelid)
                {
                    ((System.Web.UI.WebControls.TextBox)RepModelInfo.Items[i].FindControl("txtNum")).Text = arrc[j].Split('=')[1];
                    break;
                }
            }
        }
        for (int i = 0; i < RepModelInfo.Items.Count; i++)
        {
            modelid = ((System.Web.UI.WebControls.TextBox)RepColumnInfo.Items[i].FindControl("txtModelId")).Text;
            string[] arrc = dt.Rows[0]["ColumnInfo"].ToString().Split(',');
            for (int j = 0; j < arrc.Length; j++)
            {
                CheckBoxList CheckColumn = (CheckBoxList)RepColumnInfo.Items[i].FindControl("CheckColumn");
                // Same id match as for RepColumn, but this part also carries a page count after a
                // second '=', which goes into txtNum.
                if (arrc[j].Split('=')[0] == modelid)
                {
                    string str = "|" + arrc[j].Split('=')[1] + "|";
                    for (int x = 0; x < CheckColumn.Items.Count; x++)
                    {
                        if (str.IndexOf("|" + CheckColumn.Items[x].Value + "|") != -1)
                        {
                            CheckColumn.Items[x].Selected = true;
                        }
                    }
                    ((System.Web.UI.WebControls.TextBox)RepColumnInfo.Items[i].FindControl("txtNum")).Text = arrc[j].Split('=')[2];
                    break;
                }
            }
        }
        for (int j = 0; j < CheckSinglePage.Items.Count; j++)
        {
            // Same comma-wrapped exact match as for CheckModel, applied to single page ids.
            if (("," + dt.Rows[0]["SinglePage"].ToString() + ",").IndexOf("," + CheckSinglePage.Items[j].Value + ",") != -1)
            {
                CheckSinglePage.Items[j].Selected = true;
            }
        }
    }

}
