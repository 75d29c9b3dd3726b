/*
 * Renders a page through a LikePage record, whose template and defaults come from the record found
 * by Id. The record supplies the model and, unless ColId is given, the column. A nonzero InfoId
 * renders one info item with the record's template after a read-permission check. Otherwise a
 * column page is rendered when a column was found, or a model page when none was.
 */
using System;
using System.Data;
using D.BLL;
using D.Common;
using D.Model;

public partial class LikePage : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    B_LikePage bllLikePage = new B_LikePage();
    M_LikePage modelLikePage = new M_LikePage();

    int Id;
    int ColId;
    int InfoId;
    int SinglePageId;
    /// <summary>
    /// Defaults to 1 so a missing or bad P requests the first page.
    /// </summary>
    int P = 1;
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_Info bllInfo = new B_Info();
    DataRow dr;
    B_UserAccount bllUserAccount = new B_UserAccount();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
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
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try
            {
                InfoId = int.Parse(Request.QueryString["InfoId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["SinglePageId"]))
        {
            try
            {
                SinglePageId = int.Parse(Request.QueryString["SinglePageId"]);
            }
            catch { }
        }
        // The record is looked up before P is parsed because every later step depends on it.
        modelLikePage = bllLikePage.GetModel(Id);
        if (modelLikePage == null) Function.UserMsg(0, "<li>指定数据不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        modelInfoModel = bllInfoModel.GetModel(modelLikePage.ModelId);
        if (modelInfoModel == null) Function.UserMsg(0, "<li>模型参数错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // A ColId from the query string overrides the column stored in the record.
        if (ColId == 0)
            modelColumn = bllColumn.GetModel(modelLikePage.ColId);
        else
            modelColumn = bllColumn.GetModel(ColId);
        if (InfoId != 0)
        {
            dr = bllInfo.GetInfo(modelInfoModel.TableName, "Id", InfoId);
            if (dr == null) Function.UserMsg(0, "<li>访问的内容不存在或已经被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");
            // The "ReadInfo" permission is checked before the page is written.
            bllUserAccount.CallInfoPower(modelInfoModel, modelColumn, dr, "ReadInfo");
            // Uses the record's own template, not the column default, for the info page.
            Response.Write(bllCreate.CreateInfoPage(Function.IsMobile(), modelLikePage.Template, modelInfoModel, modelColumn, dr, P));
        }
        else
        {
            // A column page is built only when a column was found; otherwise the output falls back
            // to a model-wide page.
            if (modelColumn != null)
            {
                Response.Write(bllCreate.CreateColumnPage(Function.IsMobile(), "", null, modelLikePage, modelInfoModel, modelColumn.ColId, P));
            }
            else
            {
                Response.Write(bllCreate.CreateModelPage(Function.IsMobile(), "", null, modelLikePage, modelInfoModel.ModelId, P));
            }
        }
    }
}
