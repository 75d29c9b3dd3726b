/*
 * Paged admin list of exam questions, filtered by class, question type and a text search from the
 * query string, with per-row and bulk deletion and bulk approval. Page_Load reads ClassId, p, key,
 * v and s, then on first load fills the class and type dropdowns and calls ThemeBind, which turns
 * the filters into a condition string for D.Common.Pager over D_Exam_Theme. Changing a dropdown or
 * searching redirects with new query values instead of rebinding in place, so each filter state
 * lives in the URL.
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
using Wuqi.Webdiyer;
using D.Exam.BLL;

public partial class admin_exam_themelist : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    protected int P = 1;
    protected int ClassId;
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();
    private string key = string.Empty;
    B_Theme bllTheme = new B_Theme();
    protected string RowStyle = "tdMoveTr";
    private string v = string.Empty;
    /// <summary>
    /// SelectType filter paired with v; stays 0 when missing or not a number.
    /// </summary>
    private int s;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckExamIsLogin();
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
            try { P = int.Parse(Request.QueryString["p"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["key"]))
        {
            try { key = Request.QueryString["key"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["v"]))
        {
            try { v = Request.QueryString["v"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["s"]))
        {
            try { s = int.Parse(Request.QueryString["s"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {

            CssName.Attributes.Add("href", "../css/exam/css.css");
            P_Go.ImageUrl = "../css/exam/go.gif";
            // Adds a browser confirm dialog; declining it returns false and cancels the
            // bulk-delete postback.
            Button3.Attributes.Add("onclick", "return confirm('您确定要删除选中试题吗?');");
            BindClass();
            ThemeBind(key);
        }
    }
    private void BindClass()
    {
        DataTable dt = new DataTable();
        dt = bllClass.GetTree(0, "exam");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DropClass.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString().Split('☂')[0], dt.Rows[i]["Id"].ToString()));
        }
        DropClass.SelectedValue = ClassId.ToString();
        // DropThemeType values take the form v|s; with no query values this selects "|0".
        DropThemeType.SelectedValue = v + "|" + s;
    }
    private void ThemeBind(string where)
    {
        string w = string.Empty;
        // Conditions are joined with @and;, e.g. ClassId=3, v=a, s=2 gives
        // ClassId[int](=)3@and;TypeValue[Varchar](=)a@and;SelectType[int](=)2@and;, and the
        // trailing five-character @and; is removed below.
        if (ClassId != 0)
            w += "ClassId[int](=)" + ClassId + "@and;";
        // s is applied only together with a non-empty v.
        if (v.Length != 0)
            w += "TypeValue[Varchar](=)" + v + "@and;SelectType[int](=)" + s + "@and;";
        if (where.Length > 0)
            w += "Question[Varchar](like)" + where;
        if (w.ToString().EndsWith("@and;"))
            w = w.Remove(w.Length - 5, 5);
        DataTable dt = page.GetWhereTable(w);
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
    public string GetClassName(string Id)
    {
        // A non-numeric id leaves cid at 0, and a class that GetModel does not find shows the
        // uncategorised label.
        int cid = 0;
        try
        {
            cid = int.Parse(Id);
        }
        catch { }
        modelClass = bllClass.GetModel(cid);
        if (modelClass == null)
            return "未分类";
        return modelClass.Name.Split('☂')[0];
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string k = txtName.Text.Trim();
        // The search redirect carries only the key, so class and type filters are dropped; an
        // empty box does nothing.
        if (k.Length > 0)
            Response.Redirect("themelist.aspx?key=" + Function.UrlEncode(k));
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ExamDeleteTheme", "exam");
        if (RepTheme.Items.Count > 0)
        {
            for (int i = 0; i < RepTheme.Items.Count; i++)
            {
                CheckBox CheckBox1 = (CheckBox)RepTheme.Items[i].FindControl("CheckBox1");
                if (CheckBox1.Checked)
                {
                    // Ids come from each row's LitId literal; only rows with CheckBox1 checked are
                    // deleted.
                    bllTheme.Delete(int.Parse(((Literal)RepTheme.Items[i].FindControl("LitId")).Text));
                }
            }
            Function.AdminExamMsg(1, "<li>成功删除选中试题</li><li><a href='themelist.aspx'>返回试题列表</a> <a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    protected void RepTheme_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Deletes for any command name, then redirects to the same query string so the page and
        // filters are kept.
        bllAdmin.CheckIsLogin("ExamDeleteTheme", "exam");
        int id = Convert.ToInt32(e.CommandArgument);
        bllTheme.Delete(id);
        string q = Request.Url.Query.ToString();
        Response.Redirect("themelist.aspx" + q);
    }
    protected void DropClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        string ClassId = DropClass.SelectedValue;
        // Switching class starts a new URL with only ClassId, dropping page, search and type
        // filters.
        Response.Redirect("themelist.aspx?ClassId=" + ClassId);
    }
    protected void DropThemeType_SelectedIndexChanged(object sender, EventArgs e)
    {
        string kv = DropThemeType.SelectedValue;
        // Splits the v|s value back into the two query values that Page_Load reads.
        Response.Redirect("themelist.aspx?v=" + kv.Split('|')[0] + "&s=" + kv.Split('|')[1]);
    }
    protected void RepTheme_OnItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        if ((e.Item.ItemIndex + 1) % 2 == 0) RowStyle = "tdMoveTr"; else RowStyle = "tdMoveTr2";
    }
    /// <summary>
    /// Maps review status -1, 0 and 1 to labels, the first two coloured; other values show nothing.
    /// </summary>
    public string GetStatus(string s)
    {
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
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Sets status 1, which GetStatus shows as passed, on each checked row; the message appears
        // even when none are checked.
        if (RepTheme.Items.Count > 0)
        {
            for (int i = 0; i < RepTheme.Items.Count; i++)
            {
                CheckBox CheckBox1 = (CheckBox)RepTheme.Items[i].FindControl("CheckBox1");
                if (CheckBox1.Checked)
                {
                    bllTheme.Status(int.Parse(((Literal)RepTheme.Items[i].FindControl("LitId")).Text), 1);
                }
            }
            Function.AdminExamMsg(1, "<li>成功审核选中试题</li><li><a href='themelist.aspx'>返回试题列表</a> <a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
