/*
 * Serves a movie-play page for one content record. Page_Load reads the query values, loads the
 * model and then the record from the model's table, and checks deletion, field presence and audit
 * level. It may redirect to an external URL, counts a click, checks read permission, and finally
 * writes the play code built from the record. Each failed check calls Function.UserMsg with a
 * message. ModelId must resolve first, because the record lookup uses the model's table name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;
using D.Movie.BLL;

public partial class PlayMovie : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Info bllInfo = new B_Info();
    int P;
    /// <summary>
    /// Stays -1 when the Index query value is missing or not an integer, and is passed to
    /// GetPlayCode as is.
    /// </summary>
    int Index = -1;
    string fieldname = string.Empty;
    int ModelId;
    int ColId;
    int Id;
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    B_InfoModel bllInfoModel = new B_InfoModel();
    B_Column bllColumn = new B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
    B_Common bllCommon = new B_Common();
    B_MovieType bllMovieType = new B_MovieType();
    B_Field bllField = new B_Field();
    B_UserAccount bllUserAccount = new B_UserAccount();

    protected void Page_Load(object sender, EventArgs e)
    {

        // A value that int.Parse rejects is swallowed by the empty catch, leaving ModelId, ColId
        // or Id at 0.
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                ModelId = int.Parse(Request.QueryString["ModelId"]);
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
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["fieldname"]))
        {
            try
            {
                fieldname = Request.QueryString["fieldname"];
            }
            catch { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["Index"]))
        {
            try
            {
                Index = int.Parse(Request.QueryString["Index"]);
            }
            catch { }
        }
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null) Function.UserMsg(0, "<li>模型数据读取错误或已删除</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
        // The record is looked up by its Id column in the table named by the loaded model.
        DataRow rowInfo = bllInfo.GetInfo(modelInfoModel.TableName, "Id", Id);
        if (rowInfo == null) Function.UserMsg(0, "<li>内容数据读取错误或已删除</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
        // A record counts as deleted when IsDelete reads "1" or "true" in any letter case.
        if (bllCreate.CheckColumn(rowInfo, "IsDelete") && (rowInfo["IsDelete"].ToString() == "1" || rowInfo["IsDelete"].ToString().ToLower() == "true")) Function.UserMsg(0, "<li>内容数据读取错误或已删除</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
        if (!bllCreate.CheckColumn(rowInfo, fieldname)) Function.UserMsg(0, "<li>指定内容不存在或已删除</li><li><a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
        modelColumn = bllColumn.GetModel(ColId);
        modelSite = bllSite.GetModel();
        // For fieldname "Video" this checks for "Video_click" and adds 1 to "Video_Click".
        if (bllCreate.CheckColumn(rowInfo, fieldname + "_click")) bllInfo.UpdateNum(modelInfoModel.TableName, "Id", Id, fieldname + "_Click", 1);
        int Auditing;
        // The required audit level starts from the model's Charge. When ReadPower is "2", or there
        // is no ReadPower column, the column's Charge replaces it if the column loaded.
        if (bllCreate.CheckColumn(rowInfo, "Auditing"))
        {
            Auditing = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
            if (bllCreate.CheckColumn(rowInfo, "ReadPower"))
            {
                if (rowInfo["ReadPower"].ToString() == "2" && modelColumn != null)
                    Auditing = int.Parse(bllCommon.GetSplitInfo("Auditing", 0, modelColumn.Charge));
            }
            else
            {
                if (modelColumn != null)
                    Auditing = int.Parse(bllCommon.GetSplitInfo("Auditing", 0, modelColumn.Charge));
            }
            // Access is refused when the required level exceeds the record's own value, e.g.
            // required 1 against a record value of 0.
            if (Auditing > int.Parse(rowInfo["Auditing"].ToString()))
                Function.UserMsg(0, "<li>该内容未通过审核,无法访问</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");
        }
        if (bllCreate.CheckColumn(rowInfo, "IsOutUrl") && bllCreate.CheckColumn(rowInfo, "OutUrl"))
        {
            try
            {
                // A non-boolean IsOutUrl value makes bool.Parse throw, which the catch ignores, so
                // the page goes on to play the movie.
                if (bool.Parse(rowInfo["IsOutUrl"].ToString()))
                    Response.Redirect(rowInfo["OutUrl"].ToString());
            }
            catch { }
        }
        // Read permission is checked against model, column and record before the play URL is
        // built.
        bllUserAccount.CallInfoPower(modelInfoModel, modelColumn, rowInfo, "ReadInfo");
        string PlayUrl = bllCreate.CreateMoviePage(modelInfoModel, null, rowInfo, P, Function.IsMobile());
        DataRow drField = bllField.GetOneField(modelInfoModel.TableName, fieldname);
        // The field's definition row and Index select what GetPlayCode renders, and its output is
        // written directly to the response.
        Response.Write(bllMovieType.GetPlayCode(modelInfoModel, PlayUrl, rowInfo, fieldname, drField, Index));
    }
}
