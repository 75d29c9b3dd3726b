/*
 * Picker page that lists exam questions filtered by category, question kind and search text, split
 * into pages. Every setting arrives in the query string, and ControlId is passed through each
 * redirect unchanged. Page_Load parses the settings and, on first load, fills the category
 * dropdown and binds the list. The search button and the category dropdown both redirect back here
 * with new parameters rather than rebinding directly. ThemeBind builds the Pager condition string,
 * and GetClassName is a public helper that shows a row's category name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using D.BLL;
using D.Common;
using D.Model;

public partial class admin_exam_selecttheme : System.Web.UI.Page
{
  
    B_Admin bllAdmin = new B_Admin();

    /// <summary>
    /// Taken as-is from the query string and exposed to the page markup.
    /// </summary>
    protected string ControlId = string.Empty;
    protected int ClassId;
    protected int P=1;
    /// <summary>
    /// Question kind code from the query; values 1 to 8 add a kind filter, and 0 or any other value
    /// adds none.
    /// </summary>
    private int t;
    
    private Pager page = new Pager();

    private string key = string.Empty;

    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();

    protected string RowStyle="tdMoveTr";

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckExamIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            {
            }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["ClassId"]))
        {
            try
            {
                ClassId = int.Parse(Request.QueryString["ClassId"]);
            }
            catch
            {
            }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["t"]))
        {
            try
            {
                t = int.Parse(Request.QueryString["t"]);
            }
            catch
            {
            }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            {
            }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["key"]))
        {
            try
            {
                key = Request.QueryString["key"];
            }
            catch
            {
            }
        }


        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";

            BindClass();
            // key is the search text from the query, or empty when absent.
            ThemeBind(key);
        }

    }

    /// <summary>
    /// 绑定分类
    /// </summary>
    void BindClass()
    {
        DataTable dt = new DataTable();
        dt = bllClass.GetTree(0, "exam");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Category names are shown up to the ☂ separator.
            DropClass.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString().Split('☂')[0], dt.Rows[i]["Id"].ToString()));
        }

    }

    /// <summary>
    /// 绑定列表
    /// </summary>
    /// <param name="where"></param>
    void ThemeBind(string where)
    {
        // Each condition ends with the @and; joiner; only rows with Status 1 and IsAlone 1 are
        // listed.
        string strWhere = "Status[int](=)1@and;IsAlone[int](=)1@and;";

        if (ClassId != 0)
        {
            // BindClass must fill the dropdown before this, as Page_Load does.
            DropClass.SelectedValue = ClassId.ToString();
            strWhere += "ClassId[int](=)" + ClassId + "@and;";
        }

        // Kinds 1 to 3 are select questions narrowed by SelectType; kinds 4 to 8 filter only on
        // TypeValue: input, bool, char, nvarchar or ntext.
        switch (t)
        {
            case 1:
                strWhere += "SelectType[int](=)1@and;";
                strWhere += "TypeValue[nvarchar](=)select@and;";
                break;
            case 2:
                strWhere += "SelectType[int](=)2@and;";
                strWhere += "TypeValue[nvarchar](=)select@and;";
                break;
            case 3:
                strWhere += "SelectType[int](=)3@and;";
                strWhere += "TypeValue[nvarchar](=)select@and;";
                break;
            case 4:
                strWhere += "TypeValue[nvarchar](=)input@and;";
                break;
            case 5:
                strWhere += "TypeValue[nvarchar](=)bool@and;";
                break;
            case 6:
                strWhere += "TypeValue[nvarchar](=)char@and;";
                break;
            case 7:
                strWhere += "TypeValue[nvarchar](=)nvarchar@and;";
                break;
            case 8:
                strWhere += "TypeValue[nvarchar](=)ntext@and;";
                break;
        }

        // The search clause is appended last with no joiner, so the trim below only applies when
        // there is no key. For example, ClassId 3, t 5 and no key give a string ending in
        // TypeValue[nvarchar](=)bool@and;, which loses its final @and;.
        if (where.Length > 0)
            strWhere = strWhere + "Question[Varchar](like)" + where;

        if (strWhere.ToString().EndsWith("@and;"))
            strWhere = strWhere.Remove(strWhere.Length - 5, 5);

        DataTable dt = new DataTable();
        //获得查询后的结果
        dt = page.GetWhereTable(strWhere);

        page.tableName = "D_Exam_Theme";
        page.Id = "Id";
        page.strOrder = "Id desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;

        RepTheme.DataSource = page.GetPage(dt);
        RepTheme.DataBind();

        // The pager gets the total and current page, and its info text shows the current page,
        // page count, record total and page size.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    /// <summary>
    /// 分类名称
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public string GetClassName(string Id)
    {
        // A non-numeric Id leaves classId at 0. A null model shows 未分类; otherwise the name is
        // shown up to ☂.
        int classId = 0;
        try
        {
            classId = int.Parse(Id);
        }
        catch
        {

        }

        modelClass = bllClass.GetModel(classId);
        if (modelClass == null)
            return "未分类";

        return modelClass.Name.Split('☂')[0];
    }

    /// <summary>
    /// 搜索题目
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Empty search text does nothing. The redirect keeps ControlId and ClassId but not t or p,
        // so the kind filter is dropped and paging restarts at 1.
        string where = txtName.Text.Trim();
        if (where.Length > 0)
        {
            string str = string.Empty;
            if (ClassId != 0)
                str = "ClassId=" + ClassId + "&";

            str = str + "key=" + Function.UrlEncode(where);
            Response.Redirect("selecttheme.aspx?ControlId=" + ControlId + "&" + str);
            return;
        }
    }

    protected void DropClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Changing the category keeps t and ControlId but drops the search key and the page
        // number.
        string id = DropClass.SelectedValue;
        Response.Redirect("selecttheme.aspx?t=" + t + "&ControlId=" + ControlId + "&ClassId=" + id);
    }

    /// <summary>
    /// 列表Tr颜色
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void RepTheme_OnItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Same alternation as the other lists: the first row gets tdMoveTr2, the second tdMoveTr.
        if ((e.Item.ItemIndex + 1) % 2 == 0)
        {
            RowStyle = "tdMoveTr";
        }
        else
        {
            RowStyle = "tdMoveTr2";
        }
    }

}
