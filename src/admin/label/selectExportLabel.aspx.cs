/*
 * Shows the labels of one class in the label class tree with checkboxes, so the admin can pick
 * labels and hand their ids to the parent window. Page_Load reads ParentId and p. On first load it
 * binds the child classes, the labels of the current class and a breadcrumb of parent classes. The
 * export button gathers the checked ids from the rendered rows through GetIdStr and writes a
 * script that appends them to the parent page's txtLabelId field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_label_selectExportLabel : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    D.BLL.B_Label bllLabel = new D.BLL.B_Label();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Page number from the query value p; a parse failure leaves it at 1.
    /// </summary>
    protected int P = 1;
    protected int ParentId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");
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
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            LabelClassBind();
            // An empty filter selects the ClassId branch in LabelBind, so only labels of the
            // current class are listed.
            LabelBind("");

            if (ParentId != 0)
            {
                string strChannelPath = string.Empty;
                // A comma-separated chain of class ids, each turned into a link that reopens this
                // page at that class.
                string strClassRecursion = bllClass.GetParentId(ParentId, true);
                string[] ClassIdNum = strClassRecursion.Split(',');
                for (int i = 0; i < ClassIdNum.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(ClassIdNum[i]));
                    strChannelPath = strChannelPath + " >> <a href='selectExportLabel.aspx?ParentId=" + ClassIdNum[i] + "'>" + modelClass.Name + "</a>";
                }
                LitStyleClass.Text = strChannelPath;
            }
        }
    }

    private void LabelClassBind()
    {
        RepLabelClass.DataSource = bllClass.GetChild(ParentId, "label");
        RepLabelClass.DataBind();
    }
    /// <summary>
    /// Fills RepLabel with one page of D_Label rows, newest LabelId first, and sets the pager's
    /// record count and caption.
    /// </summary>
    private void LabelBind(string where)
    {
        string strWhere = string.Empty;
        if (where.Length == 0)
            strWhere = "ClassId[Integer](=)" + ParentId;
        else
            strWhere = "Name[Varchar](like)" + where;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_Label";
        page.Id = "LabelId";
        page.strOrder = "LabelId desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLabel.DataSource = page.GetPage(dt);
        RepLabel.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize); ;
    }

    protected void ButExport_Click(object sender, EventArgs e)
    {
        string LableIdStr = GetIdStr();
        // With nothing checked, the user gets an alert and the page reloads at the same URL, and
        // no script is written.
        if (LableIdStr.Length == 0)
        {
            D.Common.Function.AlertJsSkip("没有选中任何标签", Request.Url.ToString());
            return;
        }
        // The ids get a leading comma and are appended to what txtLabelId already holds; for
        // example, checked ids 5 and 9 append ",5,9".
        Response.Write("<script>window.parent.ObriLin_$('txtLabelId').value+=',"+LableIdStr+"';</script>");
    }
    /// <summary>
    /// Builds a comma-joined list of the ids shown in Literal1 for each row whose CheckBox1 is
    /// checked. Only the rows of the page currently bound are seen.
    /// </summary>
    private string GetIdStr()
    {
        string idStr = string.Empty;
        if (RepLabel.Items.Count > 0)
        {
            for (int i = 0; i < RepLabel.Items.Count; i++)
            {
                if (((CheckBox)RepLabel.Items[i].FindControl("CheckBox1")).Checked)
                    idStr = idStr + ((Literal)RepLabel.Items[i].FindControl("Literal1")).Text + ",";
            }
        }
        // Drops the trailing comma added after each id, so "5,9," becomes "5,9"; an empty string
        // stays empty.
        if (idStr.EndsWith(",")) idStr = idStr.Substring(0, idStr.Length - 1);
        return idStr;
    }
}
