/*
 * Lists, searches and deletes keywords in D_Tag for an administrator who passes the "Tag" login
 * check. Page_Load reads the page number p and the search text key from the query string. TagBind
 * turns a non-empty key into a Name like condition for the Pager helper, pages by TagId descending
 * and binds RepTag. Rows are deleted by a per-row Del command or by the batch button, and the
 * search button redirects with the new key.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using D.BLL;
using D.Common;

/// <summary>
/// 描述：关键字 
/// </summary>
public partial class admin_other_TagList : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private Pager page = new Pager();
    protected int P = 1;
    B_Tag bllTag = new B_Tag();
    string key=string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Tag");
        if (!String.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }
        if (!String.IsNullOrEmpty(Request.QueryString["key"]))
        {
            try
            {                
                // The key is kept in a field so that the delete handler rebinds with the same
                // filter.
                key =Request.QueryString["key"];
            }
            catch { }
        }
        
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            TagBind(key);
        }


       


    }


    /// <summary>
    /// 绑定标签
    /// </summary>
    /// <param name="where"></param>
    private void TagBind(string where)
    {
        string strWhere = string.Empty;
        if (where.Length > 0)
            strWhere += "Name[Varchar](like)" + where;
           

        DataTable strTable = page.GetWhereTable(strWhere);
        page.tableName = "D_Tag";
        page.Id = "TagId";
        page.pageSize = Pager.PageSize;
        page.strOrder = "TagId desc";
        page.pageIndex = P;
        RepTag.DataSource = page.GetPage(strTable);
        RepTag.DataBind();

        Pager.RecordCount = page.RecordCount(strTable);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);

    }



    /// <summary>
    /// Repeater命令处理
    /// </summary>
    protected void RepTag_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int TagId = int.Parse(e.CommandArgument.ToString());
        string act = e.CommandName;

        switch (act)
        {
            case "Del":
                bllTag.Delete(TagId);
                break;
        }
        TagBind(key);
    }

    /// <summary>
    /// 批量删除数据
    /// </summary>
    protected void Button1_Click(object sender, System.EventArgs e)
    {

        // With no rows, nothing is deleted and no message is shown.
        if (RepTag.Items.Count > 0)
        {
            CheckBox cb;
            for (int j = 0; j < RepTag.Items.Count; j++)
            {
                // Checked rows are deleted one at a time, using the id read from each row's
                // TextBox1; an id that does not parse throws and stops the loop partway.
                cb = (CheckBox)RepTag.Items[j].FindControl("CheckBox1");
                if (cb.Checked == true)
                {
                    bllTag.Delete(int.Parse(((TextBox)RepTag.Items[j].FindControl("TextBox1")).Text));
                }
            }
            Function.AdminMsg(1, "<li>成功删除选中内容</li><li><a href='other/TagList.aspx'>返回关键字列表</a></li>");
        }
    }



    protected void Button2_Click(object sender, EventArgs e)
    {
        string S_Title = txtName.Text.Trim();
        // The text is URL-encoded so that spaces and symbols survive in the key value; an empty
        // box clears the search, because an empty key is ignored on load.
        Response.Redirect("TagList.aspx?key=" + Function.UrlEncode(S_Title));
    }


}
