/*
 * Admin list of the records in the D_FormInfo table, shown newest first one page at a time, with
 * delete from the repeater. Page_Load checks the login against "Form", reads the page number from
 * p, and binds the list on first load; the delete handler rebinds after deleting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using D.Common;
using D.Model;

public partial class admin_info_FormInfoList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();

    #region 初始化
    protected void Page_Load(object sender, EventArgs e)
    {
        // The "Form" argument names the right checked for this page.
        bllAdmin.CheckIsLogin("Form");

        if (!string.IsNullOrEmpty(Request.QueryString["p"]))
        {
            try
            {
                // A non-numeric page number is ignored, leaving page 1.
                P = int.Parse(Request.QueryString["p"]);
            }
            catch
            { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            InfoModelDataBind();
        }
    }
    #endregion

    #region 留言列表
    Pager page = new Pager();
    protected int P = 1;
    private void InfoModelDataBind()
    {
        // No filter here, so every record in D_FormInfo is paged.
        string strWhere = string.Empty;
        DataTable tbWhere = page.GetWhereTable(strWhere);

        page.tableName = "D_FormInfo";
        page.Id = "Id";
        // Newest first by descending Id.
        page.strOrder = "Id desc";
        page.pageSize = Pager.PageSize;
        page.pageIndex = P;
        RepTableInfo.DataSource = page.GetPage(tbWhere);
        RepTableInfo.DataBind();

        Pager.RecordCount = page.RecordCount(tbWhere);
        Pager.CurrentPageIndex = P;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);


    }
    #endregion
    D.BLL.B_FormInfo bllFormInfo = new D.BLL.B_FormInfo();
    protected void RepTableInfo_Delete(object source, RepeaterCommandEventArgs e)
    {
        // Only the exact command name "delete" deletes; any other command just rebinds.
        if (e.CommandName == "delete")
        {
            int infoId = System.Convert.ToInt32(e.CommandArgument);
            bllFormInfo.Delete(infoId);
        }

        InfoModelDataBind();
    }
}
