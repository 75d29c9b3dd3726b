/*
 * Lists the audited comments for one info record, given ModelId, Id and ColId in the query string.
 * On the first request it checks both ids, loads the model, the record and the column, and fills
 * the title link, logo, page title and footer before binding page 1. Page changes from the text
 * box and from the pager event both go through DataBindList, which queries D_Comment and keeps
 * both pager controls and the slider in step. GetIp masks an address for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using System.Data;
using D.Common;
using D.Model;
using System.Text;
using Wuqi.Webdiyer;

public partial class Comment : System.Web.UI.Page
{
    D.Common.Pager page = new D.Common.Pager();
    int ModelId;
    int ColId;
    int InfoId;
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Info bllInfo = new B_Info();
    DataRow RowInfo;
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Create bllCreate = new B_Create();
    M_Column modelColumn = new M_Column();
    B_Column bllColumn = new B_Column();
    B_SiteUser bllSiteUser = new B_SiteUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers B_Comment with AjaxPro so client script on this page can call its AJAX
        // methods.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Comment));
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                InfoId = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch { }
        }
        // Setup runs only on the first request; postbacks reach DataBindList only through the
        // paging handlers.
        if (!Page.IsPostBack)
        {
            // Both ModelId and the info Id must be nonzero; a missing or unparsable value stays 0
            // and fails this check.
            if (ModelId == 0 || InfoId == 0) Function.UserMsg(0, "<li>参数错误</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
            modelSite = bllSite.GetModel();
            // GetCommentTitle returns a column name that is later used to index RowInfo, so it
            // must exist in the model's table.
            string titleCol = bllSiteUser.GetCommentTitle(ModelId);
            modelInfoModel = bllInfoModel.GetModel(ModelId);
            if (modelInfoModel == null) Function.UserMsg(0, "<li>该模型不存在</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
            RowInfo = bllInfo.GetInfo(modelInfoModel.TableName, "Id", InfoId);
            if (RowInfo == null) Function.UserMsg(0, "<li>该模型不存在</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
            modelColumn = bllColumn.GetModel(ColId);
            string InfoUrl = bllCreate.GetInfoUrl(Function.IsMobile(), modelInfoModel, modelColumn, RowInfo);
            LitTitle.Text = "<a href=\"" + InfoUrl + "\" class=\"f24\" target=\"_blank\">" + RowInfo[titleCol].ToString() + "</a>";
            Image1.ImageUrl = Param.ApplicationRootPath + modelSite.LogoURL;
            this.Page.Title = RowInfo[titleCol].ToString() + "_评论列表_" + modelSite.SiteName;
            LitFooter.Text = modelSite.CopyRight;
            DataBindList(1);
        }
    }

    protected void TextBox1_TextChanged(object sender, EventArgs e)
    {
        // Text that does not parse falls back to page 1.
        int p = 1;
        try
        {
            p = int.Parse(TextBox1.Text);
        }
        catch { }
        DataBindList(p);
    }

    private void DataBindList(int p)
    {
        string sWhere = string.Empty;
        // Filter in the pager's own syntax: ModelId and InfoId must match and Auditing must be
        // true, so unaudited comments are never listed.
        sWhere = "ModelId[Integer](=)" + ModelId + "@and;InfoId[Integer](=)" + InfoId + "@and;Auditing[boolean](=)true";
        DataTable dt = page.GetWhereTable(sWhere);
        TextBox1.Text = p.ToString();
        page.tableName = "D_Comment";
        page.Id = "Id";
        page.strOrder = "Id desc";
        // The page size comes from the Pager control, so the query and the control always use the
        // same size.
        page.pageSize = Pager.PageSize;
        page.pageIndex = p;
        RepCommentList.DataSource = page.GetPage(dt);
        RepCommentList.DataBind();
        // RecordCount is set before PageCount is read below, because the page count is derived
        // from the count and the size, e.g. 45 records at 20 per page gives 3 pages.
        Pager.RecordCount = page.RecordCount(dt);
        Pager.CurrentPageIndex = p;
        Pager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
        // The second pager copies the first pager's count and index, so both show the same
        // position.
        AspNetPager.RecordCount = Pager.RecordCount;
        AspNetPager.CurrentPageIndex = p;
        AspNetPager.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", Pager.CurrentPageIndex, Pager.PageCount, Pager.RecordCount, Pager.PageSize);
        //同步更新Slider
        SliderExtender1.Maximum = Pager.PageCount;
    }

    public string GetIp(string ip)
    {
        StringBuilder sb = new StringBuilder();
        string[] ips = ip.Split('.');
        for (int i = 0; i < ips.Length; i++)
        {
            if (i < 2)
                sb.Append(ips[i] + ".");
            else
                sb.Append("*.");
        }
        // Each appended part ends with a dot, so the last one is removed; an empty input returns
        // "".
        if (sb.ToString().EndsWith(".")) sb.Remove(sb.Length - 1, 1);
        return sb.ToString();
    }
    /// <summary>
    /// Rebinds using the index the pager is moving to.
    /// </summary>
    protected void Pager_PageChanging(object src, PageChangingEventArgs e)
    {
        DataBindList(e.NewPageIndex);
    }
}
