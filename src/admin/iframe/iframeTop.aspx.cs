/*
 * Admin page for the entries under one layout scheme, whose id comes from the ParentId query value
 * on every request. It lists the child entries in both a grid and a repeater, adds entries under
 * ParentId, and edits and deletes them. It also generates left navigation files by calling
 * B_Iframe.CreateLeft with the scheme id and the entry id. Each handler ends with DataBindList,
 * which rebinds both lists and refreshes the suggested order value. ParentId is a field read in
 * Page_Load, so it is set before any postback handler uses it.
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
using D.Model;
using D.Common;

public partial class admin_iframe_iframeTop : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Iframe bllIframe = new B_Iframe();
    private M_Iframe modelIframe = new M_Iframe();
    /// <summary>
    /// ParentId defaults to 0. A missing or non-integer query value leaves it at 0 because the
    /// parse error is swallowed, and 0 is the id the scheme list uses for top-level rows.
    /// </summary>
    private int ParentId;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The check runs on every request and before any event handler.
        bllAdmin.CheckIsLogin("Iframe");
        // ParentId is read outside the IsPostBack block so that add, edit, delete and generate
        // postbacks all see the scheme id.
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The scheme's own record supplies the name used in the heading.
            modelIframe = bllIframe.GetModel(ParentId);
            Literal1.Text = "设置【" + modelIframe.Name + "】方案头部导航菜单";
            // When GetAdminFengGe returns "2", the iframeTop element is hidden by an inline style,
            // but the lists are still bound.
            if (D.Common.Function.GetAdminFengGe() == "2")//风格设置
            {
                iframeTop.Attributes.Add("style","display:none");
            }
            DataBindList();
        }
    }
    /// <summary>
    /// 绑定列表
    /// </summary>
    private void DataBindList()
    {
        // GetChild is called once per list, so the grid and Repeater1 each get their own result
        // for the same ParentId.
        GridView1.DataSource = bllIframe.GetChild(ParentId);
        GridView1.DataBind();

        //repeater行绑定
        Repeater1.DataSource = bllIframe.GetChild(ParentId);
        Repeater1.DataBind();
        // The order box is refilled after every rebind, so the add form follows GetMaxOrderId's
        // result under this scheme.
        txtOrderId.Text = bllIframe.GetMaxOrderId(ParentId).ToString();
    }
    /// <summary>
    /// 添加导航信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelIframe.Name = txtName.Text.Trim();
        modelIframe.OrderId = int.Parse(txtOrderId.Text.Trim());
        // New entries are attached to the scheme from the query string. Unlike schemes, they take
        // Fa from txtfa and leave Template empty.
        modelIframe.ParentId = ParentId;
        modelIframe.Images = string.Empty;
        modelIframe.IsDefault = false;
        modelIframe.IsLink = false;
        modelIframe.Url=string.Empty;
        modelIframe.Url2 = string.Empty;
        modelIframe.UrlId=0;
        modelIframe.LinkText=string.Empty;
        modelIframe.UrlId2=0;
        modelIframe.Name2=string.Empty;
        modelIframe.LinkText2=string.Empty;
        modelIframe.IsLink2=false;
        modelIframe.ShowType = 0;
        // The selected value must parse as an integer; "1" enables the Aspx.cs dialog link in
        // GridView1_RowDataBound.
        modelIframe.Aspxcs = int.Parse(RadAspxcs.SelectedValue);
        modelIframe.Template = string.Empty;
        modelIframe.Fa = txtfa.Text.Trim();
        bllIframe.Add(modelIframe);
        DataBindList();
    }
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Setting -1 leaves edit mode; the rebind redraws the grid without the edit template.
        GridView1.EditIndex = -1;
        DataBindList();
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        DataBindList();
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // Delete receives GetChildId's string for this entry; the confirm prompt calls the removal
        // the whole navigation.
        int Id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
        string strId = bllIframe.GetChildId(Id);
        bllIframe.Delete(strId);
        GridView1.EditIndex = -1;
        DataBindList();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // The name must be non-blank and the order must pass CheckNumber. Failures report through
        // AdminMsg with a link to ProgramList.aspx.
        if (((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>方案名称不能够为空</li><li><a href='iframe/ProgramList.aspx'>返回上一页</a></li>");
        if (!D.Common.Function.CheckNumber(((TextBox)GridView1.Rows[e.RowIndex].Cells[3].FindControl("TextBox3")).Text.Trim()))
            D.Common.Function.AdminMsg(0, "<li>排序值只能够输入数字</li><li><a href='iframe/ProgramList.aspx'>返回上一页</a></li>");
        int Id = Convert.ToInt32(GridView1.DataKeys[e.RowIndex].Value);
        // The stored record is loaded first so that fields absent from the edit row keep their
        // saved values on Update.
        modelIframe = bllIframe.GetModel(Id);
        modelIframe.Name = ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text.Trim();
        modelIframe.OrderId = int.Parse(((TextBox)GridView1.Rows[e.RowIndex].Cells[3].FindControl("TextBox3")).Text.Trim());
        modelIframe.Aspxcs = int.Parse(((RadioButtonList)GridView1.Rows[e.RowIndex].Cells[4].FindControl("RadAspxcs")).SelectedValue);
        // Fa is editable here from txtFa in cell 2, while Template is left as stored.
        modelIframe.Fa = ((TextBox)GridView1.Rows[e.RowIndex].Cells[2].FindControl("txtFa")).Text.Trim();
        modelIframe.Id = Id;
        bllIframe.Update(modelIframe);
        GridView1.EditIndex = -1;
        DataBindList();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRow dr = ((DataRowView)e.Row.DataItem).Row;
            // An Aspxcs value of "1" opens aspxcs.aspx with TypeId 5 and this entry's Id in a
            // left-navigation dialog. Other values show disabled text.
            if (dr["Aspxcs"].ToString() == "1")
            {
                ((Literal)e.Row.FindControl("LitAspxcs")).Text = "<a href=\"javascript:\" onclick=\"WinOpenLhgDialog('设置【左侧导航】Aspx.cs文件内容','../../" + D.Common.Function.GetAdminFolder() + "/common/aspxcs.aspx?TypeId=5&TableId=" + dr["Id"].ToString() + "',800,600,'" + D.Common.Function.GetCssName() + "')\">设置Aspx.cs</a>";
            }
            else
            {
                ((Literal)e.Row.FindControl("LitAspxcs")).Text = "<font  disabled=\"disabled\">设置Aspx.cs</font>";
            }
            e.Row.Attributes.Add("onmouseover", "this.className='tdMoveTrBg'");
            e.Row.Attributes.Add("onmouseout", "this.className='tdMoveTr'");
            // Edit-mode rows match neither state and are skipped. The confirm prompt uses
            // Literal1's plain text before that text is wrapped in the iframeLeft.aspx link for
            // this entry.
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                ((LinkButton)e.Row.Cells[8].Controls[0]).Attributes.Add("onclick", "javascript:return confirm('您确认要移除：整个\"" + ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text + "\"导航吗？')");
                ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text = "<a href=\"iframeLeft.aspx?ParentId=" + ((Literal)e.Row.Cells[1].FindControl("LitId")).Text + "\">" + ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text + "</a>";
            }
        }
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The argument is parsed before the switch, so any command reaching this handler needs an
        // integer argument.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "left":
                try
                {
                    // The page's ParentId is passed as the scheme id, which is the same pair
                    // CreateIframe on ProgramList passes for each child.
                    bllIframe.CreateLeft(ParentId, id);
                    D.Common.Function.AdminMsg(1, "<li>成功生成Left导航文件</li><li><a href='iframe/ProgramList.aspx'>返回布局方案列表</a> <a href='iframe/iframeTop.aspx?ParentId=" + ParentId + "'>返回头部导航菜单</a></li>", false);
                }
                catch (Exception ex)
                {
                    D.Common.Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='iframe/ProgramList.aspx'>返回布局方案列表</a></li>");
                }
                break;
            default:
                break;
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        int id = 0;
        // Each checked row's id is read from LitId. CreateLeft is not wrapped in try here, so an
        // exception leaves the loop.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            if (((CheckBox)GridView1.Rows[i].FindControl("CheckBox1")).Checked == true)
            {
                id = int.Parse(((Literal)GridView1.Rows[i].FindControl("LitId")).Text);
                bllIframe.CreateLeft(ParentId, id);
            }
        }
        // This message appears even when no row was checked.
        D.Common.Function.AdminMsg(1, "<li>成功生成选中项目头部导航</li><li><a href='iframe/ProgramList.aspx'>返回方案列表</a> <a href='iframe/iframeTop.aspx?ParentId=" + ParentId + "'>返回头部导航列表</a></li>");
    }
    /// <summary>
    /// 返回是否修改Aspx.cs
    /// </summary>
    /// <param name="aspxcs"></param>
    /// <returns></returns>
    public string getAspxcs(string aspxcs)
    {
        // Only "1" gives the green manual-input label; every other value keeps the default.
        string strAspxcs = "系统默认";
        if (aspxcs == "1") { strAspxcs = "<font color=green>手动输入</font>"; }
        return strAspxcs;
    }
}
