/*
 * Lists label-to-file entries page by page and lets the admin delete them or generate their files,
 * either one at a time from row commands or for every listed row at once. The page number comes
 * from the "p" query value. Each bound row shows its label id in a Literal1 control, which the
 * bulk buttons read back.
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
using Wuqi.Webdiyer;

public partial class admin_label_LabelToFileList : System.Web.UI.Page
{
    private B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Common.Pager page = new D.Common.Pager();
    protected int P = 1;
    B_LabelToFile bllLabelToFile = new B_LabelToFile();

    B_Create bllCreate = new B_Create();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");
        // A missing or non-numeric "p" leaves P at 1.
        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["p"]);
            }
            catch { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            RepLabelBind();
        }

    }
    /// <summary>
    /// Binds the current page of D_LabelToFile, newest LabelId first, using the Pager control's
    /// page size. It then fills the pager's record count and a summary line with current page, page
    /// count, record count and page size.
    /// </summary>
    private void RepLabelBind()
    {
        string strWhere = "";
        DataTable dtCount = page.GetWhereTable(strWhere);
        page.tableName = "D_LabelToFile";
        page.Id = "LabelId";
        page.strOrder = "LabelId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLabel.DataSource = page.GetPage(dtCount);
        RepLabel.DataBind();
        Pager.RecordCount = page.RecordCount(dtCount);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
    }
    protected void RepLabel_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // CommandArgument carries the LabelId. Command names are matched case-insensitively, and
        // any exception from the delete or generate call is shown as an error message.
        int _LabelId = Convert.ToInt32(e.CommandArgument);
        switch (e.CommandName.ToLower())
        {
            case "delete":
                try
                {
                    bllLabelToFile.Delete(_LabelId);
                Function.AdminMsg(1, "<li>成功删除该标签</li><li><a href='label/LabelToFileList.aspx'>返回列表页</a></li>",false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='label/LabelToFileList.aspx'>返回列表页</a></li>");
                }
                break;
            case "create":
                try
                {
                    bllLabelToFile.CreateFile(_LabelId);
                    Function.AdminMsg(1, "<li>成功生成该标签</li><li><a href='label/LabelToFileList.aspx'>返回列表页</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='label/LabelToFileList.aspx'>返回列表页</a></li>");
                }
                break;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Deletes every row bound on the current page, using the id in each item's Literal1; an
        // empty page does nothing.
        if (RepLabel.Items.Count > 0)
        {
            for (int i = 0; i < RepLabel.Items.Count; i++)
            {
                int _LabelId = int.Parse(((Literal)RepLabel.Items[i].FindControl("Literal1")).Text);
                bllLabelToFile.Delete(_LabelId);
            }
            Function.AdminMsg(1, "<li>成功删除选中内容</li><li><a href='label/LabelToFileList.aspx'>返回列表页</a></li>");
        }
    }
    private B_Label bllLabel = new B_Label();
    D.Model.M_Label modelLabel = new D.Model.M_Label();

    /// <summary>
    /// Takes a label id as text and returns the label's name, or a red "label deleted" notice when
    /// no label has that id.
    /// </summary>
    public string GetLabelName(string LabelId)
    {
        modelLabel = bllLabel.GetModel(int.Parse(LabelId));
        string LabelName = "<font color=red>该标签已删除</font>";
        if (modelLabel != null)
            LabelName = modelLabel.Name;
        return LabelName;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (RepLabel.Items.Count > 0)
        {
            for (int i = 0; i < RepLabel.Items.Count; i++)
            {
                int _LabelId = int.Parse(((Literal)RepLabel.Items[i].FindControl("Literal1")).Text);
                bllLabelToFile.CreateFile(_LabelId);
            }
            // ClearHashTable runs once, after files are generated for every row on the page.
            bllCreate.ClearHashTable();
            Function.AdminMsg(1, "<li>成功生成选中内容</li><li><a href='label/LabelToFileList.aspx'>返回列表页</a></li>");
        }
    }
}
