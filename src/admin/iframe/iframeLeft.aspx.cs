/*
 * Manages the left-side tab entries that sit under one top menu item, which is identified by
 * ParentId. The first load builds a breadcrumb by looking up that item and then its parent. The
 * GridView offers inline edit, update and delete, and a form adds new children. Every change calls
 * DataBindList, so the grid, the repeater and the suggested order value always reflect the stored
 * children.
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
using System.Text;
using D.BLL;

public partial class admin_iframe_iframeLeft : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Iframe bllIframe = new D.BLL.B_Iframe();
    D.Model.M_Iframe modelIframe = new D.Model.M_Iframe();
    D.BLL.B_ExpandField bllExpandField = new D.BLL.B_ExpandField();
    /// <summary>
    /// Stays 0 when the query string is missing or is not an integer.
    /// </summary>
    private int ParentId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Iframe");
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
            }
            catch
            { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // The item being configured; its name goes into the trailing breadcrumb text.
            modelIframe = bllIframe.GetModel(ParentId);

            StringBuilder str = new StringBuilder();
            str.Append(" >> 设置【" + modelIframe.Name + "】左侧选项卡");


            // Skin mode "2" gives the main block a border class and hides iframeLeft2.
            if (D.Common.Function.GetAdminFengGe() == "2")
            {
                this.iframeLeft.Attributes.Add("class", "border");
                this.iframeLeft2.Attributes.Add("style", "display:none");
            }

            // Replaces modelIframe with the parent item; Insert(0, …) puts its link before the
            // text built earlier, so the result reads parent link >> 设置【name】.
            modelIframe = bllIframe.GetModel(modelIframe.ParentId);
            str.Insert(0, "<a href=\"iframeTop.aspx?ParentId=" + modelIframe.Id + "\">【" + modelIframe.Name + "】头部导航菜单</a>");
            
            Literal1.Text = str.ToString();

            DataBindList();
        }
    }

    private void DataBindList()
    {
        // GetChild runs twice, once for each control, rather than sharing one result.
        this.GridView1.DataSource = bllIframe.GetChild(ParentId);
        this.GridView1.DataBind();

        this.Repeater1.DataSource = bllIframe.GetChild(ParentId);
        this.Repeater1.DataBind();

        // Prefills the order box with GetMaxOrderId, so an untouched add uses that value.
        this.txtOrderId.Text = bllIframe.GetMaxOrderId(ParentId).ToString();
    }

    protected void Button1_Click(object sender, System.EventArgs e)
    {
        modelIframe.Name = txtName.Text.Trim();
        // int.Parse throws on non-numeric order text; this handler does not validate it.
        modelIframe.OrderId = int.Parse(txtOrderId.Text.Trim());
        modelIframe.ParentId = ParentId;
        // Tab entries carry no URL data, so the URL, link and image fields are stored empty, false
        // or 0.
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
        modelIframe.ShowType = int.Parse(RadioShowType.SelectedValue);
        modelIframe.Template = string.Empty;
        modelIframe.Fa = string.Empty;

        bllIframe.Add(modelIframe);
        DataBindList();
    }
    protected void GridView1_RowCancelingEdit(object sender, System.Web.UI.WebControls.GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        DataBindList();
    }
    protected void GridView1_RowEditing(object sender, System.Web.UI.WebControls.GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        DataBindList();
    }
    protected void GridView1_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
    {
        int id = (int)GridView1.DataKeys[e.RowIndex].Value;

        // The string from GetChildId is passed to the string overload of Delete.
        string str = bllIframe.GetChildId(id);
        bllIframe.Delete(str);

        GridView1.EditIndex = -1;
        DataBindList();
    }
    protected void GridView1_RowUpdating(object sender, System.Web.UI.WebControls.GridViewUpdateEventArgs e)
    {
        if (((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>方案名称不能够为空</li><li><a href='iframe/ProgramList.aspx'>返回上一页</a></li>");

        if (!D.Common.Function.CheckNumber(((TextBox)GridView1.Rows[e.RowIndex].Cells[3].FindControl("TextBox3")).Text.Trim()))
            D.Common.Function.AdminMsg(0, "<li>排序值只能够输入数字</li><li><a href='iframe/ProgramList.aspx'>返回上一页</a></li>");

        int id = (int)GridView1.DataKeys[e.RowIndex].Value;

        // Loads the stored record first so fields the grid does not edit keep their saved values.
        modelIframe = bllIframe.GetModel(id);
        modelIframe.Name = ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].FindControl("TextBox1")).Text.Trim();
        modelIframe.ShowType = int.Parse(((RadioButtonList)GridView1.Rows[e.RowIndex].Cells[4].FindControl("RadioShowType")).SelectedValue);
        modelIframe.OrderId = int.Parse(((TextBox)GridView1.Rows[e.RowIndex].Cells[5].FindControl("TextBox3")).Text.Trim());
        modelIframe.Fa = ((TextBox)GridView1.Rows[e.RowIndex].Cells[2].FindControl("txtFa")).Text.Trim();
        modelIframe.Id = id;
        bllIframe.Update(modelIframe);

        GridView1.EditIndex = -1;
        DataBindList();
    }


    protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "this.className='tdMoveTrBg'");
            e.Row.Attributes.Add("onmouseout", "this.className='tdMoveTr'");
            // Edit rows have the Edit flag set, so they fail both equality checks and are skipped.
            if ((e.Row.RowState == DataControlRowState.Normal) || (e.Row.RowState == DataControlRowState.Alternate))
            {
                ((LinkButton)e.Row.Cells[6].Controls[0]).Attributes.Add("onclick", "javascript:return confirm('您确认要移除：\"" + ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text + "\"选项卡吗？')"); ;

                ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text = "<a href=\"iframeUrl.aspx?ParentId=" + e.Row.Cells[0].Text + "\">" + ((Literal)e.Row.Cells[1].FindControl("Literal1")).Text + "</a>";
            }
        }
    }

    /// <summary>
    /// "0" shows the collapsed label; any other value, null included, shows the green expanded
    /// label.
    /// </summary>
    public string ShowType(string s)
    {
        if (s == "0")
            return "折叠";
        return "<font color='green'>展开</font>";
    }

    public string GetUrl(string Id)
    {
        // Throws if Id is not an integer string.
        return bllIframe.GetTrUrl(int.Parse(Id),0);
    }
}
