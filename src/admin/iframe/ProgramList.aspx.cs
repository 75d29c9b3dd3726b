/*
 * Admin page for top-level layout schemes, which are the rows whose parent id is 0. Every request
 * first passes the "Iframe" login check. The first load binds the grid; later postbacks go to the
 * add, edit, delete and command handlers, and each of these ends with DataBindList so the grid and
 * the suggested order value show the change. Generation commands pass a scheme id to B_Iframe:
 * CreateTop builds the scheme's top navigation file, and CreateIframe also builds one left
 * navigation file per child row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;

public partial class admin_iframe_ProgramList : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Iframe bllIframe = new B_Iframe();
    private M_Iframe modelIframe = new M_Iframe();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load runs on every request, postbacks included, and before any control event
        // handler, so every action below happens after this check.
        bllAdmin.CheckIsLogin("Iframe");
        // The stylesheet, button image and binding are set only on first load; on postbacks each
        // handler rebinds through DataBindList itself.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            DataBindList();
        }
    }
    /// <summary>
    /// 绑定列表
    /// </summary>
    private void DataBindList()
    {
        // Parent id 0 selects the top-level schemes. Button1_Click stores the same value for new
        // schemes.
        GridView1.DataSource = bllIframe.GetChild(0);
        GridView1.DataBind();
        // The order box is refilled after every rebind, so after an add, edit or delete the add
        // form starts from GetMaxOrderId's current result.
        txtOrderId.Text = bllIframe.GetMaxOrderId(0).ToString();
    }
    /// <summary>
    /// 添加布局方案
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelIframe.Name = txtName.Text.Trim();
        // txtOrderId must hold an integer, because int.Parse throws otherwise; DataBindList
        // prefills it.
        modelIframe.OrderId = int.Parse(txtOrderId.Text.Trim());
        // A scheme is stored with ParentId 0. Its link, URL and image fields start empty or zero.
        // Only the name, order, Aspxcs and Template come from the form, and Fa stays empty for
        // schemes.
        modelIframe.ParentId = 0;
        modelIframe.Images = string.Empty;
        modelIframe.IsDefault = false;
        modelIframe.IsLink = false;
        modelIframe.Url = string.Empty;
        modelIframe.Url2 = string.Empty;
        modelIframe.UrlId = 0;
        modelIframe.LinkText = string.Empty;
        modelIframe.UrlId2 = 0;
        modelIframe.Name2 = string.Empty;
        modelIframe.LinkText2 = string.Empty;
        modelIframe.IsLink2 = false;
        modelIframe.ShowType = 0;
        // The selected value must parse as an integer; "1" later enables the Aspx.cs dialog link
        // in GridView1_RowDataBound.
        modelIframe.Aspxcs = int.Parse(RadAspxcs.SelectedValue);
        modelIframe.Template = txtTemplate.Text.Trim();
        modelIframe.Fa = string.Empty;
        bllIframe.Add(modelIframe);
        DataBindList();
    }
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Setting -1 leaves edit mode; the rebind is needed for the grid to redraw without the
        // edit template.
        GridView1.EditIndex = -1;
        DataBindList();
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // The grid only shows the clicked row's edit template after the rebind.
        GridView1.EditIndex = e.NewEditIndex;
        DataBindList();
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // DataKeys holds the row's Id, so the key is read from the grid and not from a visible
        // cell.
        int Id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
        // Delete receives the string that GetChildId builds from this id, not the id alone, so the
        // removal covers what that string names; the confirm prompt calls this the whole scheme.
        string strId = bllIframe.GetChildId(Id);
        bllIframe.Delete(strId);
        // Edit mode is cleared because row indexes shift after a removal.
        GridView1.EditIndex = -1;
        DataBindList();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // The name must be non-blank and the order text must pass CheckNumber. Each failure calls
        // AdminMsg with an error and a link back to this page.
        if (((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>方案名称不能够为空</li><li><a href='iframe/ProgramList.aspx'>返回上一页</a></li>");
        if (!D.Common.Function.CheckNumber(((TextBox)GridView1.Rows[e.RowIndex].Cells[3].FindControl("TextBox3")).Text.Trim()))
            D.Common.Function.AdminMsg(0, "<li>排序值只能够输入数字</li><li><a href='iframe/ProgramList.aspx'>返回上一页</a></li>");
        int Id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
        // The stored record is loaded first so that fields absent from the edit row keep their
        // saved values when Update writes the model back.
        modelIframe = bllIframe.GetModel(Id);
        modelIframe.Name = ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text.Trim();
        modelIframe.OrderId = int.Parse(((TextBox)GridView1.Rows[e.RowIndex].Cells[4].FindControl("TextBox3")).Text.Trim());
        modelIframe.Aspxcs = int.Parse(((RadioButtonList)GridView1.Rows[e.RowIndex].Cells[5].FindControl("RadAspxcs")).SelectedValue);
        modelIframe.Template = ((TextBox)GridView1.Rows[e.RowIndex].Cells[2].FindControl("txtTemplate")).Text.Trim();
        modelIframe.Id = Id;
        bllIframe.Update(modelIframe);
        GridView1.EditIndex = -1;
        DataBindList();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // DataItem is set only during binding, which is when this event fires; its DataRow
            // supplies the Aspxcs and Id columns.
            DataRow dr = ((DataRowView)e.Row.DataItem).Row;
            // An Aspxcs value of "1" produces a link that opens aspxcs.aspx in an 800 by 600
            // dialog with TypeId 5 and this row's Id. Any other value shows plain disabled text.
            if (dr["Aspxcs"].ToString() == "1")
            {
                ((Literal)e.Row.FindControl("LitAspxcs")).Text = "<a href=\"javascript:\" onclick=\"WinOpenLhgDialog('设置【头部导航】Aspx.cs文件内容','../../" + D.Common.Function.GetAdminFolder() + "/common/aspxcs.aspx?TypeId=5&TableId=" + dr["Id"].ToString() + "', 800, 600,'" + D.Common.Function.GetCssName() + "')\">设置Aspx.cs</a>";
            }
            else
            {
                ((Literal)e.Row.FindControl("LitAspxcs")).Text = "<font  disabled=\"disabled\">设置Aspx.cs</font>";
            }

            // On hover the row's CSS class swaps between tdMoveTrBg and tdMoveTr.
            e.Row.Attributes.Add("onmouseover", "this.className='tdMoveTrBg'");
            e.Row.Attributes.Add("onmouseout", "this.className='tdMoveTr'");
            // Edit-mode rows carry the Edit flag in RowState and match neither value, so they get
            // no prompt or link. The delete confirm text is built before Literal1 is wrapped in
            // the iframeTop.aspx link, so the prompt shows the plain scheme name and not the
            // anchor markup.
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                ((LinkButton)e.Row.Cells[8].Controls[0]).Attributes.Add("onclick", "javascript:return confirm('您确认要移除：\"" + ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text + "\"整个方案吗？')");
                ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text = "<a href=\"iframeTop.aspx?ParentId=" + ((Literal)e.Row.Cells[1].FindControl("LitId")).Text + "\">" + ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text + "</a>";
            }
        }
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The argument is parsed before the switch, so every command that reaches this handler
        // needs an integer argument, including commands that fall to default.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "top":
                // Each case catches the exception and reports its message through AdminMsg with a
                // link back to the list.
                try
                {
                    bllIframe.CreateTop(id);
                    D.Common.Function.AdminMsg(1, "<li>成功生成头部导航文件</li><li><a href='iframe/ProgramList.aspx'>返回布局方案列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='iframe/ProgramList.aspx'>返回布局方案列表</a></li>");
                }
                break;
            // "create" runs CreateIframe, which builds the top file and then every child's left
            // file.
            case "create"://整个方案
                try
                {
                    CreateIframe(id);
                    D.Common.Function.AdminMsg(1, "<li>成功整个方案</li><li><a href='iframe/ProgramList.aspx'>返回布局方案列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='iframe/ProgramList.aspx'>返回方案列表</a></li>");
                }
                break;
            case "fashion"://风尚版方案
                try
                {
                    // "fashion" hands the scheme id to CreateFashion.
                    bllIframe.CreateFashion(id);
                    D.Common.Function.AdminMsg(1, "<li>成功生成风尚版</li><li><a href='iframe/ProgramList.aspx'>返回布局方案列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='iframe/ProgramList.aspx'>返回方案列表</a></li>");
                }
                break;
            case "copy":
                try
                {
                    // "copy" duplicates the scheme through CopyIframe.
                    bllIframe.CopyIframe(id);
                    D.Common.Function.AdminMsg(1, "<li>成功复制整个方案</li><li><a href='iframe/ProgramList.aspx'>返回布局方案列表</a></li>", false);
                }
                catch (Exception ex)
                {
                    D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='iframe/ProgramList.aspx'>返回方案列表</a></li>");
                }
                break;
            default:
                break;
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        int id = 0;
        // The loop covers only the rows currently in GridView1 and reads each checked row's id
        // from LitId. CreateIframe exceptions are not caught here, so an exception leaves the loop
        // and the handler.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            if (((CheckBox)GridView1.Rows[i].FindControl("CheckBox1")).Checked == true)
            {
                id = int.Parse(((Literal)GridView1.Rows[i].FindControl("LitId")).Text);
                CreateIframe(id);
            }
        }
        // This message is shown even when no row was checked.
        D.Common.Function.AdminMsg(1, "<li>成功生成选中项目整个方案</li><li><a href='iframe/ProgramList.aspx'>返回方案列表</a></li>");
    }
    /// <summary>
    /// 整个方案
    /// </summary>
    /// <param name="Id"></param>
    private void CreateIframe(int Id)
    {
        // The top navigation file is built first, then one left navigation file per child of the
        // scheme. A scheme with no children gets only the top file. Exceptions from B_Iframe pass
        // to the caller.
        int id = 0;
        DataTable dt = null;
        //头部导航
        bllIframe.CreateTop(Id);//生成头部导航文件
        //左侧导航
        dt = bllIframe.GetChild(Id);//查找子类
        // For scheme 7 with children 12 and 15, this calls CreateLeft(7, 12) and then
        // CreateLeft(7, 15).
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            id = int.Parse(dt.Rows[i]["Id"].ToString());
            bllIframe.CreateLeft(Id, id);

        }


    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // This walks the checked rows like Button2_Click but runs only CreateTop, so no left
        // navigation files are produced.
        int id = 0;
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            if (((CheckBox)GridView1.Rows[i].FindControl("CheckBox1")).Checked == true)
            {
                id = int.Parse(((Literal)GridView1.Rows[i].FindControl("LitId")).Text);
                bllIframe.CreateTop(id);
            }
        }
        D.Common.Function.AdminMsg(1, "<li>成功生成选中项目头部导航</li><li><a href='iframe/ProgramList.aspx'>返回方案列表</a></li>");
    }
    /// <summary>
    /// 返回是否修改Aspx.cs
    /// </summary>
    /// <param name="aspxcs"></param>
    /// <returns></returns>
    public string getAspxcs(string aspxcs)
    {
        // Only "1" gives the green manual-input label; any other value, null included, keeps the
        // default label.
        string strAspxcs = "系统默认";
        if (aspxcs == "1") { strAspxcs = "<font color=green>手动输入</font>"; }
        return strAspxcs;
    }
}
