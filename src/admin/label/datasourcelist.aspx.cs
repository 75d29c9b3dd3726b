/*
 * Browses label data sources by category: a repeater of child categories of type "vslabel" under
 * ParentId, a paged list of rows from D_DataSource, and a breadcrumb to the current category.
 * ParentId and the page number come from the query string. The search box switches the list from a
 * category filter to a name filter. Both delete commands remove the record through their business
 * object and then rebind their repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;

public partial class admin_label_datasourcelist : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    D.BLL.B_Label bllLabel = new D.BLL.B_Label();
    D.Common.Pager page = new D.Common.Pager();
    /// <summary>
    /// Page number from the "p" query value; it stays 1 when that value is missing or not an
    /// integer.
    /// </summary>
    protected int P=1;
    protected int ParentId;
    D.BLL.B_LabelToFile bllLabelToFile = new D.BLL.B_LabelToFile();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_Style bllStyle = new D.BLL.B_Style();
    D.Model.M_Style modelStyle = new D.Model.M_Style();
    D.BLL.B_DataSource bllDataSource = new D.BLL.B_DataSource();
    D.Model.M_DataSource modelDataSource = new D.Model.M_DataSource();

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
            // Braces are stripped from the search text, so "{News}" searches for "News".
            LabelBind(txtLabelName.Text.Trim().Replace("{", "").Replace("}", ""));
            if (ParentId!=0)
            {
				string sGuide = string.Empty;
                // GetParentId returns a comma-separated chain of category ids; each becomes a link
                // back into this page with that id as ParentId, joined with " >> ".
                string pId = bllClass.GetParentId(ParentId, true);
                string[] emids = pId.Split(',');
                for (int i = 0; i < emids.Length; i++)
                {
                    modelClass = bllClass.GetModel(int.Parse(emids[i]));
                    sGuide = sGuide + " >> <a href='datasourcelist.aspx?ParentId=" + emids[i] + "'>" + modelClass.Name + "</a>";
                }
                LitStyleClass.Text = sGuide;
            }
        }
    }

      # region 标签栏目列表
      /// <summary>
      /// 标签栏目列表
      /// </summary>
    private void LabelClassBind()
    {
        RepLabelClass.DataSource = bllClass.GetChild(ParentId, "vslabel");
        RepLabelClass.DataBind();
    }
    #endregion 标签栏目列表
 
    #region  标签列表
    /// <summary>
    /// 标签列表
    /// </summary>
    private void LabelBind(string where)
    {
        string strWhere=string.Empty ;
        // An empty search shows the current category's sources; otherwise the name filter replaces
        // the category filter, so search spans all categories.
        if (where.Length==0)
            strWhere = "ClassId[Integer](=)" + ParentId;
        else
            strWhere = "Name[Varchar](like)" + where;
                // The filter string follows the Field[Type](operator)value form, as in
                // "ClassId[Integer](=)5".
                DataTable dtwhere = page.GetWhereTable(strWhere);
        page.tableName = "D_DataSource";
        page.Id = "Id";
        page.strOrder = "Id desc";
        // Page size comes from the pager control, and the same filter table feeds both the page
        // query and the record count.
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepLabel.DataSource = page.GetPage(dtwhere);
        RepLabel.DataBind();

        Pager.RecordCount = page.RecordCount(dtwhere);
        Pager.CurrentPageIndex = P;
        // Shows the current page over the page count, the total records and the page size.
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", new object[] { Pager.CurrentPageIndex,Pager.PageCount,Pager.RecordCount, Pager.PageSize });
    }
    #endregion  标签列表

    #region 删除标签栏目
    /// <summary>
    /// 删除标签栏目
    /// </summary>
    protected void RepLabelClass_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int id = Convert.ToInt32(e.CommandArgument);
            bllClass.Delete(id);
        }
        // Rebinds after any command, so the category list reflects the current data.
        LabelClassBind();
    }
    #endregion

    #region  删除标签
      /// <summary>
    /// 删除标签
    /// </summary>
    protected void RepLabel_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int id = Convert.ToInt32(e.CommandArgument);
            bllDataSource.Delete(id);
        }
        // Reapplies the current search text so the list keeps its filter after a delete.
        LabelBind(txtLabelName.Text.Trim().Replace("{", "").Replace("}", ""));
    }
    #endregion  删除标签
    protected void RepLabel_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
 
    }

    #region 搜索标签
    /// <summary>
    /// 搜索标签
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
       string where = txtLabelName.Text.Trim();
            LabelBind(where.Replace("{", "").Replace("}", ""));
    }
    #endregion
}
