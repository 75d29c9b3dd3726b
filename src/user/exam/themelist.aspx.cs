/*
 * Lists, filters and deletes the signed-in user's exam questions. Page_Load reads the class, page,
 * search key and question type (v and s) from the query string. On the first request BindClass
 * fills the dropdowns, and ThemeBind binds one page of D_Exam_Theme rows with the highest Id
 * first. Searching or changing a dropdown redirects back here with new query values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.Exam.BLL;
using D.Exam.Model;


public partial class user_exam_themelist : System.Web.UI.Page
{
    #region 构造函数
    private Pager page = new Pager();

    private D.BLL.B_Class bllClass = new D.BLL.B_Class();
    private D.Model.M_Class modelClass = new M_Class();

    protected int ClassId = 0;
    private string key = string.Empty;

    private B_Theme bllTheme = new B_Theme();

    /// <summary>
    /// Read while rows bind; RepTheme_OnItemDataBound switches it between tdMoveTr and tdMoveTr2
    /// for each row.
    /// </summary>
    protected string RowStyle = "tdMoveTr";

    protected int P = 1;
    #endregion

    /// <summary>
    /// Question type filter: v is matched against TypeValue and s against SelectType, and
    /// DropThemeType carries the two together as v|s.
    /// </summary>
    private string v = string.Empty;
    private int s = 0;

    B_User bllUser = new B_User();
    M_User modelUser = new M_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["ClassId"]))
        {
            try
            {
                ClassId = int.Parse(Request.QueryString["ClassId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["key"]))
        {
            try
            {
                key = Request.QueryString["key"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["v"]))
        {
            try
            {
                v = Request.QueryString["v"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["s"]))
        {
            try
            {
                s = int.Parse(Request.QueryString["s"]);
            }
            catch { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            BindClass();
            ThemeBind(key);
        }
    }

    #region 绑定栏目
    private void BindClass()
    {
        DataTable dtClass = new DataTable();
        dtClass = bllClass.GetTree(0, "exam");
        //绑定到下拉列表
        for (int i = 0; i < dtClass.Rows.Count; i++)
        {
            // Only the text before the first ☂ in each class name is shown, and the option value
            // is the class Id.
            DropClass.Items.Add(new ListItem(dtClass.Rows[i]["Name"].ToString().Split('☂')[0], dtClass.Rows[i]["Id"].ToString()));
        }
        DropClass.SelectedValue = ClassId.ToString();
        //绑定题型
        DropThemeType.SelectedValue = v + "|" + s;
    }
    #endregion

    private void ThemeBind(string where)
    {
        string sqlWhere = string.Empty;
        // The user condition always comes first, so the list only holds the user's own questions;
        // each optional condition after it ends with @and;, except the key search, which is
        // appended last.
        sqlWhere = "UserId[int](=)" + modelUser.UserId + "@and;";
        if (ClassId != 0)
            sqlWhere += "ClassId[int](=)" + ClassId + "@and;";
        if (v.Length > 0)
            sqlWhere += "TypeValue[Varchar](=)" + v + "@and;" + "SelectType[int](=)" + s + "@and;";
        if (where.Length > 0)
            sqlWhere += "Question[Varchar](like)" + where;

        // Strips the trailing @and; (five characters) that is left when no key was given. For
        // example, user 7 with ClassId 3 gives UserId[int](=)7@and;ClassId[int](=)3@and;, which
        // becomes UserId[int](=)7@and;ClassId[int](=)3.
        if (sqlWhere.ToString().EndsWith("@and;"))
            sqlWhere = sqlWhere.Remove(sqlWhere.Length - 5, 5);

        DataTable dt = page.GetWhereTable(sqlWhere);
        page.tableName = "D_Exam_Theme";
        page.Id = "Id";
        page.strOrder = "Id desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepTheme.DataSource = page.GetPage(dt);
        RepTheme.DataBind();

        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }

    #region 取栏目
    /// <summary>
    /// 取栏目
    /// </summary>
    /// <returns></returns>
    public string GetClassName(string Id)
    {
        int iId = 0;
        try
        {
            iId = int.Parse(Id);
        }
        catch { }
        // An Id that does not parse is looked up as 0, and when no class model comes back the text
        // 未分类 is returned instead of a name.
        modelClass = bllClass.GetModel(iId);
        if (modelClass == null)
            return "未分类";
        return modelClass.Name.Split('☂')[0];
    }
    #endregion

    #region 查询
    protected void Button1_Click(object sender, EventArgs e)
    {
        string where = txtName.Text.Trim();
        // Only a non-empty search redirects, and the new URL carries just key, so the class, type
        // and page values are not kept.
        if (where.Length > 0)
            Response.Redirect("themelist.aspx?key=" + D.Common.Function.UrlEncode(where));
    }

    #endregion

    #region 批量删除
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (RepTheme.Items.Count > 0)
        {
            for (int i = 0; i < RepTheme.Items.Count; i++)
            {
                // Each checked row's question Id is read from its LitId literal and deleted one at
                // a time. The message is shown only when the repeater had rows.
                if ((RepTheme.Items[i].FindControl("CheckBox1") as CheckBox).Checked == true)
                    bllTheme.Delete(int.Parse((RepTheme.Items[i].FindControl("LitId") as Literal).Text));
            }
            D.Common.Function.AdminExamMsg(1, "<li>成功删除选中试题</li><li><a href='themelist.aspx'>返回试题列表</a> <a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    #endregion

    #region 删除
    protected void RepTheme_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Every command raised by the repeater is treated as a delete, with the question Id as its
        // argument.
        int CommentId = Convert.ToInt32(e.CommandArgument);
        bllTheme.Delete(CommentId);

        // Redirecting with the current query string reloads the list with the same class, type,
        // key and page values.
        string murlQuery = Request.Url.Query.ToString();
        Response.Redirect("themelist.aspx" + murlQuery);
    }
    #endregion

    #region 切换栏目
    protected void DropClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        string sClassId = DropClass.SelectedValue;
        // The redirect carries only ClassId, so any key, type or page value is dropped.
        Response.Redirect("themelist.aspx?ClassId=" + sClassId);
    }
    #endregion

    #region 切换题型
    protected void DropThemeType_SelectedIndexChanged(object sender, EventArgs e)
    {
        string s = DropThemeType.SelectedValue;
        // The selected value holds v and s joined by |, and the two are split into separate query
        // values.
        Response.Redirect("themelist.aspx?v=" + s.Split('|')[0] + "&s=" + s.Split('|')[1]);
    }
    #endregion

    #region 美化右对齐
    protected void RepTheme_OnItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // ItemIndex 0 gives (0+1)%2 = 1 and so tdMoveTr2, while index 1 gives tdMoveTr. Header and
        // footer items have index -1 and get tdMoveTr.
        if ((e.Item.ItemIndex + 1) % 2 == 0)
            RowStyle = "tdMoveTr";
        else
            RowStyle = "tdMoveTr2";

        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;

            // Rows with Status 1 get no edit link and no delete button; every other row gets a
            // link to settheme.aspx with its Id.
            if (dr["Status"].ToString() == "1")
            {
                (e.Item.FindControl("LitEdit") as Literal).Text = "";
                (e.Item.FindControl("lnkDelete") as LinkButton).Visible = false;

            }
            else
            {
                (e.Item.FindControl("LitEdit") as Literal).Text = "<a href=\"settheme.aspx?Id=" + dr["Id"].ToString() + "\">修改</a>";
            }
        }

    }
    #endregion

    #region 获取试题状态
    /// <summary>
    /// 获取试题状态
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public string GetStatus(string s)
    {
        // Maps -1, 0 and 1 to their labels; any other value, null included, gives an empty string.
        switch (s)
        {
            case "-1":
                return "<font color=red>未通过</font>";
            case "0":
                return "<font color=blue>未审核</font>";
            case "1":
                return "已通过";
        }
        return string.Empty;
    }
    #endregion
}
