/*
 * Manages the entries of one dictionary level, chosen by the ParentId query value. It shows a
 * breadcrumb of that level's ancestors and lists the level's children in GridView1. An admin can
 * add one or many entries, edit or delete rows, export a subtree to Excel and import a template.
 * ParentId is read again on every request, postbacks included, so each handler acts on the level
 * named in the URL. Each handler that changes data or edit state ends with DataBindList, which
 * reloads the grid for ParentId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class admin_other_DictionaryList : System.Web.UI.Page
{
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.Model.M_Dictionary modelDictionary = new D.Model.M_Dictionary();
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Excel bllExcel = new D.BLL.B_Excel();
    D.BLL.B_DownLoadFile bllDownLoadFile = new D.BLL.B_DownLoadFile();
    /// <summary>
    /// Level whose children are shown and to which new entries are added; stays 0 when the query
    /// value is absent or not an integer.
    /// </summary>
    private int ParentId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        // Breadcrumb, skin link and default order value are set only on the first request;
        // postbacks keep them through view state.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (ParentId != 0)
            {
                string a = string.Empty;
                // GetParentId returns a comma-separated id string, and each id becomes ' >> ' plus
                // a link to that level, in string order, so "3,7" yields links to ParentId=3 then
                // ParentId=7.
                foreach (string item in bllDictionary.GetParentId(ParentId, true).Split(','))
                {
                    modelDictionary = bllDictionary.GetModel(int.Parse(item.ToString()));
                    a = a + " >> <a href=\"?ParentId=" + modelDictionary.Id + "\">" + modelDictionary.Text + "</a>";
                }
                Literal1.Text = a;
            }
            DataBindList();

            // The next order is the stored maximum plus one, so a maximum of 4 prefills both Value
            // and order with "5".
            int i = bllDictionary.GetMaxOrderId(ParentId) + 1;
            txtValue.Text = txtOrderId.Text = i.ToString();
        }
    }
    #region 添加
    /// <summary>
    /// 添加
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists checks that the text is non-empty and the order is numeric before int.Parse reads
        // it below.
        Exists();

        modelDictionary.ParentId = ParentId;
        modelDictionary.Text = txtText.Text.Trim();
        modelDictionary.Value = txtValue.Text.Trim();
        modelDictionary.OrderId = int.Parse(txtOrderId.Text.Trim());
        modelDictionary.AddTime = DateTime.Now;
        modelDictionary.UpdateTime = DateTime.Now;
        bllDictionary.Add(modelDictionary);
        txtText.Text = string.Empty;
        txtValue.Text = string.Empty;
        // Order is recomputed from the stored maximum, so the next add gets the value after the
        // entry just saved.
        int i = bllDictionary.GetMaxOrderId(ParentId) + 1;
        txtOrderId.Text = i.ToString();
        DataBindList();
    }
    #endregion

    #region 取消编辑
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        DataBindList();
    }
    #endregion

    #region 编辑
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        DataBindList();
    }
    #endregion

    #region 删除
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        int Id = (int)this.GridView1.DataKeys[e.RowIndex].Value;

        // GetChildId builds the id list handed to Delete, matching the confirm prompt that warns
        // lower-level categories go too.
        string IdList = bllDictionary.GetChildId(Id);
        bllDictionary.Delete(IdList);

        GridView1.EditIndex = -1;
        DataBindList();
    }
    #endregion

    #region 更新
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            // Text (cell 1) must be non-empty and order (cell 3) numeric; any exception in this
            // block is caught and its message written to the response.
            if (((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text.Trim().Length == 0)
                D.Common.Function.AdminMsg(0, "<li>Text值不能够为空</li><li><a href='other/DictionaryList.aspx?ParentId=" + ParentId + "'>返回上一页</a></li>");

            if (!D.Common.Function.CheckNumber(((TextBox)GridView1.Rows[e.RowIndex].Cells[3].FindControl("TextBox3")).Text.Trim()))
                D.Common.Function.AdminMsg(0, "<li>排序值只能够输入数字</li><li><a href='other/DictionaryList.aspx?ParentId=" + ParentId + "'>返回上一页</a></li>");

            modelDictionary.Text = ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text.Trim();
            modelDictionary.Value = ((TextBox)GridView1.Rows[e.RowIndex].Cells[2].FindControl("TextBox2")).Text.Trim();
            modelDictionary.OrderId = int.Parse(((TextBox)GridView1.Rows[e.RowIndex].Cells[3].FindControl("TextBox3")).Text.Trim());
            modelDictionary.UpdateTime = DateTime.Now;
            modelDictionary.Id = (int)this.GridView1.DataKeys[e.RowIndex].Value;

            bllDictionary.Update(modelDictionary);

            GridView1.EditIndex = -1;
            DataBindList();
        }
        catch (Exception error)
        {
            Response.Write(error.Message);
        }
    }
    #endregion

    #region 数据绑定事件
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "this.className='tdMoveTrBg'");
            e.Row.Attributes.Add("onmouseout", "this.className='tdMoveTr'");

            // Only rows not in edit mode have the delete button in cell 6 and Literal1 in cell 1.
            // The prompt reads Literal1's plain text before the next statement wraps it in a link
            // to the id in cell 0, so the prompt shows the name, not markup.
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                ((LinkButton)e.Row.Cells[6].Controls[0]).Attributes.Add("onclick", "javascript:return confirm('您确认要移除：\"" + ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text + "\"及其下级类别吗？')");
                ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text = "<a href=\"?ParentId=" + e.Row.Cells[0].Text + "\">" + ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text + "</a>";
            }
        }
    }
    #endregion

    #region 验证添加是否正确
    /// <summary>
    /// Validates the single-add form; each failed check passes a message and a back link to
    /// AdminMsg.
    /// </summary>
    private void Exists()
    {
        if (txtText.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>Text值不能够为空</li><li><a href='other/DictionaryList.aspx?ParentId=" + ParentId + "'>返回上一页</a></li>");

        if (!D.Common.Function.CheckNumber(txtOrderId.Text.Trim()))
            D.Common.Function.AdminMsg(0, "<li>排序值只能够输入数字</li><li><a href='other/DictionaryList.aspx?ParentId=" + ParentId + "'>返回上一页</a></li>");
    }
    #endregion

    #region 按钮命令
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // CommandArgument is parsed as an integer for every command, before the name is checked.
        int Id = int.Parse(e.CommandArgument.ToString());
        if (e.CommandName.ToString() == "DaoChu")
        {
            // GetAllList(Id) loads the data, Export returns a file name without extension, and the
            // message links to that name plus .xls under /common/excel/.
            DataTable XlsContent = bllDictionary.GetAllList(Id);
            string XlsName = bllExcel.Export(XlsContent);
            string PocPath = Server.MapPath(D.Common.Param.ApplicationRootPath + "/common/excel/" + XlsName + ".xls");
            D.Common.Function.AdminMsg(1, "<li>成功导出Excel</li><li>/common/excel/" + XlsName + ".xls</li><li><a href='" + D.Common.Param.ApplicationRootPath + "/common/excel/" + XlsName + ".xls' target='_blank'>立即下载</a> <a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    #endregion

    protected void Button5_Click(object sender, EventArgs e)
    {
        // Import starts from the current order field value, which must hold an integer.
        bllDictionary.ImportDictionary(ParentId, txtImportName.Text.Trim(), txtDicTemplate.Text, int.Parse(txtOrderId.Text));
        D.Common.Function.AdminMsg(1, "<li>成功导入数据字典</li><li><a href='other/DictionaryList.aspx?ParentId=" + ParentId + "'>返回数据字典</a></li>");
    }

    #region 多行添加
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Line breaks are unified to '$' before splitting, CRLF first so it counts as one break;
        // "a|1" CRLF "b" gives "a|1" and "b".
        string[] Arr = txtMultLineName.Text.Trim().Replace("\r\n", "$").Replace("\r", "$").Replace("\n", "$").Split('$');
        int OrderId = int.Parse(txtOrderId.Text);
        for (int i = 0; i < Arr.Length; i++)
        {
            // A line with '|' stores the part before it as text and the next part as value; a
            // plain line uses itself for both. With OrderId 5 the example above stores (a,1,5) and
            // (b,b,6).
            if(Arr[i].IndexOf("|")!=-1)
                bllDictionary.Add(ParentId, Arr[i].Split('|')[0], Arr[i].Split('|')[1], i + OrderId);
            else
                bllDictionary.Add(ParentId, Arr[i], Arr[i], i + OrderId);
        }
        txtMultLineName.Text = string.Empty;
        txtOrderId.Text = (OrderId + Arr.Length).ToString();
        DataBindList();
    }
    #endregion

    #region 数据绑定
    private void DataBindList()
    {
        GridView1.DataSource = bllDictionary.GetList(ParentId);
        GridView1.DataBind();
    }
    #endregion
}
