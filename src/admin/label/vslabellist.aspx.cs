/*
 * Lists VS free labels and their class folders under one parent class, with paging, name search
 * and per-label actions. Page_Load reads ParentId and the page number p from the query string. On
 * first load it binds the child classes, the label page and a breadcrumb of the parent chain.
 * Repeater commands delete classes, or delete, create or precompile single labels, while Button2
 * creates the files of every checked label on the current page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using AjaxControlToolkit;

public class admin_label_vslabellist : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected Literal LitStyleClass;
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Repeater RepLabelClass;
    protected Repeater RepLabel;
    protected TextBox txtLabelName;
    protected Button Button1;
    protected Wuqi.Webdiyer.AspNetPager Pager;
    protected Button Button2;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected HtmlForm form1;
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    /// <summary>
    /// Class whose children and labels are shown; 0 when the query value is absent or not a number.
    /// </summary>
    protected int ParentId;
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    D.BLL.B_Label bllLabel = new D.BLL.B_Label();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Page number from the p query value; stays 1 when absent or not a number, and is passed to
    /// both the data pager and the AspNetPager.
    /// </summary>
    protected int P = 1;
    D.BLL.B_LabelToFile bllLabelToFile = new D.BLL.B_LabelToFile();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    D.BLL.B_VSLabel bllVSLabel = new D.BLL.B_VSLabel();
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断有没管理模块的标签页的权限
        bllAdmin.CheckIsLogin("VSFree");
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = int.Parse(Request.QueryString["ParentId"]);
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
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            LabelClassBind();
            // The search box is empty on first load, so this lists the labels of class ParentId.
            LabelBind(txtLabelName.Text.Trim().Replace("{", "").Replace("}", ""));
            if (ParentId != 0)
            {
                string strStyleClass = string.Empty;
                // GetParentId returns a comma-separated chain of ids, and each becomes a " >> "
                // link back to this page; for example "1,4" gives a link for class 1 followed by
                // one for class 4.
                string[] ParentIdArr = bllClass.GetParentId(ParentId, true).Split(',');
                for (int i = 0; i < ParentIdArr.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(ParentIdArr[i]));
                    strStyleClass = strStyleClass + " >> <a href='vsLabelList.aspx?ParentId=" + ParentIdArr[i] + "'>" + modelClass.Name + "</a>";
                }
                LitStyleClass.Text = strStyleClass;
            }
        }
    }
    private void LabelClassBind()
    {
        RepLabelClass.DataSource = bllClass.GetChild(ParentId, "vslabel");
        RepLabelClass.DataBind();
    }
    /// <summary>
    /// Chooses one filter: an empty search shows labels whose ClassId equals ParentId, otherwise
    /// labels whose Name is like the search text regardless of class. The table from GetWhereTable
    /// feeds both the page of rows and the record count, ordered by Id descending, with the page
    /// size taken from Pager.
    /// </summary>
    private void LabelBind(string where)
    {
        string strWhere = string.Empty;
        if (where.Length == 0) strWhere = "ClassId[Integer](=)" + ParentId;
        else strWhere = "Name[Varchar](like)" + where;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_VSLabel";
        page.Id = "Id";
        page.strOrder = "Id desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLabel.DataSource = page.GetPage(dt);
        RepLabel.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // Shows current page, page count, record count and page size in the pager text.
        Pager.CustomInfoHTML = String.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", this.Pager.CurrentPageIndex, this.Pager.PageCount, this.Pager.RecordCount, this.Pager.PageSize);
    }
    protected void RepLabelClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Only "delete" removes a class; the class list is rebound after every command.
        if (e.CommandName == "delete")
        {
            int cid = Convert.ToInt32(e.CommandArgument);
            bllClass.Delete(cid);
        }
        LabelClassBind();
    }
    protected void RepLabel_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument is converted before the switch, so every command on this repeater needs
        // a numeric label id; names are compared in lower case and unknown names do nothing.
        int id = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                bllVSLabel.Delete(id);
                D.Common.Function.AdminMsg(Convert.ToInt32(D.Model.PromptMessageModule.Prompt), "<li>成功移除该条记录</li><li><a href='label/vslabellist.aspx'>返回vs free列表</a></li>");
                break;
            case "create":
                bllVSLabel.CreateFile(id);
                D.Common.Function.AdminMsg(Convert.ToInt32(D.Model.PromptMessageModule.Prompt), "<li>成功生成该条记录</li><li><a href='label/vslabellist.aspx'>返回vs free列表</a></li>");
                break;
             case "cschtml":
                bllVSLabel.UpdateGarvanexHtml(id);
                D.Common.Function.AdminMsg(Convert.ToInt32(D.Model.PromptMessageModule.Prompt), "<li>成功预编译文件</li><li><a href='label/vslabellist.aspx'>返回vs free列表</a></li>");
                break;
        }
    }
    protected void RepLabel_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView read = (DataRowView)e.Item.DataItem;
            DataRow row = read.Row;
            // LinkButton2 is enabled only when both IsGarvanex and IsHtml read "True"; otherwise
            // it keeps its markup state.
            if (row["IsGarvanex"].ToString() == "True" && row["IsHtml"].ToString() == "True") ((LinkButton)e.Item.FindControl("LinkButton2")).Enabled = true;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string labelName = txtLabelName.Text.Trim();
        // Braces are stripped so a name typed in tag form, such as {Name}, still matches.
        LabelBind(labelName.Replace("{", "").Replace("}", ""));
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (RepLabel.Items.Count > 0)
        {
            for (int i = 0; i < RepLabel.Items.Count; i++)
            {
                // The label id is read from the Literal1 text of each checked row, so only labels
                // on the current page are created; the success prompt below is shown whenever the
                // page has rows, checked or not.
                if (((CheckBox)RepLabel.Items[i].FindControl("CheckBox1")).Checked) { bllVSLabel.CreateFile(int.Parse(((Literal)RepLabel.Items[i].FindControl("Literal1")).Text)); }
            }
            D.Common.Function.AdminMsg(Convert.ToInt32(D.Model.PromptMessageModule.Prompt), "<li>成功生成选中内容</li><li><a href='label/vslabellist.aspx'>返回vs free列表</a></li>");
        }
    }
}
