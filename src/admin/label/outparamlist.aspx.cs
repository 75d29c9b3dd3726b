/*
 * Lists the label parameters of one class in the vslabel class tree, with that class's child
 * classes above them and a breadcrumb back up the tree. Page_Load reads ParentId and the page
 * number p from the query string. On first load it binds the child classes, the paged parameter
 * list and the breadcrumb. LabelBind filters either by the current class or, when a name is typed,
 * by name alone. The delete commands and the search button call the same binders again, so the
 * lists reflect the change.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_label_outparamlist : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    D.BLL.B_Label bllLabel = new D.BLL.B_Label();
    /// <summary>
    /// LabelBind uses this pager to build the filter table and fetch one page, setting its table,
    /// key and order on each call.
    /// </summary>
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Page number from the query value p; it stays 1 when p is missing or not an integer, because
    /// the parse failure is swallowed.
    /// </summary>
    protected int P = 1;
    D.BLL.B_LabelToFile bllLabelToFile = new D.BLL.B_LabelToFile();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    D.BLL.B_LabelParam bllLabelParam = new D.BLL.B_LabelParam();
    D.Model.M_LabelParam modelLabelParam = new D.Model.M_LabelParam();
    /// <summary>
    /// Class whose parameters and child classes are shown; it is 0 when no valid ParentId was
    /// given, which also skips the breadcrumb.
    /// </summary>
    protected int ParentId = 0;


    protected void Page_Load(object sender, EventArgs e)
    {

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
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            LabelClassBind();
            // On first load the search box is normally empty, so this lists by class. Braces are
            // stripped so that a typed tag such as {Title} searches as Title.
            LabelBind(txtLabelName.Text.Trim().Replace("{", "").Replace("}", ""));
            if (ParentId != 0)
            {
                string strChannelPath = string.Empty;
                // GetParentId returns a comma-separated list of class ids; each becomes one ">>
                // name" link back to this page with that id as ParentId.
                string strClassRecursion = bllClass.GetParentId(ParentId, true);
                string[] ClassIdNum = strClassRecursion.Split(',');
                for (int i = 0; i < ClassIdNum.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(ClassIdNum[i]));
                    strChannelPath = strChannelPath + " >> <a href='outparamlist.aspx?ParentId=" + ClassIdNum[i] + "'>" + modelClass.Name + "</a>";
                }
                LitStyleClass.Text = strChannelPath;
            }
        }
    }

    private void LabelClassBind()
    {
        RepLabelClass.DataSource = bllClass.GetChild(ParentId, "vslabel");
        RepLabelClass.DataBind();
    }
    /// <summary>
    /// Fills RepLabel with one page of D_LabelParam rows, newest ParamId first, and updates the
    /// pager. An empty where lists the rows of ParentId's class; any other text matches Name
    /// regardless of class. The filter is written as field[type](operator)value for the Pager.
    /// </summary>
    private void LabelBind(string where)
    {
        string strWhere = string.Empty;
        if (where.Length == 0)
            strWhere = "ClassId[Integer](=)" + ParentId;
        else
            strWhere = "Name[Varchar](like)" + where;
        DataTable dt = page.GetWhereTable(strWhere);
        page.tableName = "D_LabelParam";
        page.Id = "ParamId";
        page.strOrder = "ParamId desc";
        // Page size comes from the pager control, so a change there changes how many rows GetPage
        // returns.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLabel.DataSource = page.GetPage(dt);
        RepLabel.DataBind();
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = P;
        // The caption reports current page, page count, record count and page size; PageCount is
        // read after RecordCount is set, so it reflects this query.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize); ;
    }

    protected void RepLabelClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

        // Only the delete command changes data, but any command still rebinds the class list.
        if (e.CommandName == "delete")
        {
            int ClassId = Convert.ToInt32(e.CommandArgument);
            bllClass.Delete(ClassId);
        }
        LabelClassBind();
    }
    protected void RepLabel_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

        if (e.CommandName == "delete")
        {
            int ClassId = Convert.ToInt32(e.CommandArgument);
            // The command argument is the row's id, which is deleted from the label parameters.
            bllLabelParam.Delete(ClassId);
        }
        // Rebinds with the current search text so the list keeps its filter after a delete.
        LabelBind(txtLabelName.Text.Trim().Replace("{", "").Replace("}", ""));
    }

    protected void RepLabel_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {

    }
    /// <summary>
    /// Searches by name; P still comes from the query string, so a search made while on a later
    /// page keeps that page index.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string Labelname = txtLabelName.Text.Trim();
        LabelBind(Labelname.Replace("{", "").Replace("}", ""));
    }
}
