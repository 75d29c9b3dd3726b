/*
 * WeChat detail page that shows one content record from an information model's table, chosen by
 * ModelId, an optional ColId and Id in the query. After loading the row it runs, in order, an
 * audit level check, an IP limit, a deletion check, an optional external redirect and a read
 * permission check. Most of these settings come from the row when it has the field, and otherwise
 * from the column or the model. It then picks the WeChat info template, raises the click counters
 * and writes the generated page to the response.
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
using D;
using D.BLL;
using D.Model;
using D.Common;

public partial class weixin_info : System.Web.UI.Page
{
    D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper();
    B_Create bllCreate = new B_Create();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_Info bllInfo = new B_Info();
    B_Model bllModel = new B_Model();
    /// <summary>
    /// P stays 0 when absent or invalid, unlike the list pages where it starts at 1.
    /// </summary>
    private int P;
    private int ModelId;
    private int ColId;
    private int Id;
    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    B_UserGroup bllUserGroup = new B_UserGroup();
    M_UserGroup modelUserGroup = new M_UserGroup();
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_UserAccount bllUserAccount = new B_UserAccount();
    B_Common bllCommon = new B_Common();
    B_InfoIpLimit bllInfoIpLimit = new B_InfoIpLimit();
    DataRow dr = null;
    protected void Page_Load(object sender, EventArgs e)
    {
        h.ExistsLogin(Request.Url.ToString());
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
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
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null) D.Common.Function.UserMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");
        // The column is optional here: every later use checks modelColumn for null and falls back
        // to the model's settings.
        modelColumn = bllColumn.GetModel(ColId);
        dr = bllInfo.GetInfo(modelInfoModel.TableName, "Id", Id);
        if (dr == null) D.Common.Function.UserMsg(0, "<li>访问的内容不存在或已经被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");
        int ShowAuditing;
        // The required audit level starts from the model's Charge. A row with ReadPower "2" uses
        // the column's level instead, and a row with no ReadPower field uses the column's whenever
        // there is one. The row is refused when its Auditing value is lower, e.g. required 1 and
        // row 0.
        if (bllCreate.CheckColumn(dr, "Auditing"))
        {
            ShowAuditing = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));
            if (bllCreate.CheckColumn(dr, "ReadPower"))
            {
                if (dr["ReadPower"].ToString() == "2" && modelColumn != null)//=2:栏目阅读权限
                    ShowAuditing = int.Parse(bllCommon.GetSplitInfo("Auditing", 0, modelColumn.Charge));
            }
            else if (modelColumn != null)
                ShowAuditing = int.Parse(bllCommon.GetSplitInfo("Auditing", 0, modelColumn.Charge));
            if (ShowAuditing > int.Parse(dr["Auditing"].ToString()))
                D.Common.Function.UserMsg(0, "<li>该内容未通过审核,无法访问</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");
        }
        // IP limit order: the row's own IPLimit field, then the column's Charge setting, then the
        // model's Charge setting.
        if (bllCreate.CheckColumn(dr, "IPLimit"))
            bllInfoIpLimit.ExistsIp(int.Parse(dr["IPLimit"].ToString()));
        else if (modelColumn != null)
            bllInfoIpLimit.ExistsIp(int.Parse(bllCommon.GetSplitInfo("IPLimit", 0, modelColumn.Charge)));
        else
            bllInfoIpLimit.ExistsIp(int.Parse(bllInfoModel.GetSplitInfo("IPLimit", 0, modelInfoModel.Charge)));
        // A deleted flag stored either as 1 or as a boolean that prints as true refuses the row.
        if (bllCreate.CheckColumn(dr, "IsDelete"))
            if (dr["IsDelete"].ToString() == "1" || dr["IsDelete"].ToString().ToLower() == "true")
                D.Common.Function.UserMsg(0, "<li>访问的内容不存在或已经被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");
        // The redirect needs both fields present and IsOutUrl parsing as true; a value bool.Parse
        // rejects is swallowed and the page is shown normally.
        if (bllCreate.CheckColumn(dr, "IsOutUrl") && bllCreate.CheckColumn(dr, "OutUrl"))
        {
            try
            {
                if (bool.Parse(dr["IsOutUrl"].ToString()))
                {
                    Response.Redirect(dr["OutUrl"].ToString());
                    Response.End();
                }
            }
            catch { }
        }
        // Read permission is checked against the model, the column and the row for the ReadInfo
        // action.
        bllUserAccount.CallInfoPower(modelInfoModel, modelColumn, dr, "ReadInfo");//判断权限
        // Later assignments override earlier ones, so the row's WeiXinInfoTemplate field wins,
        // then the column's, then the model's.
        string modelInfoTemplate = modelInfoModel.WeiXinInfoTemplate;
        if (modelColumn != null)
            modelInfoTemplate = modelColumn.WeiXinInfoTemplate;
        if (bllCreate.CheckColumn(dr, "WeiXinInfoTemplate"))
            modelInfoTemplate = dr["WeiXinInfoTemplate"].ToString();
        // With a LastClickTime field, one UPDATE adds 1 to Click, rewrites each period counter
        // that exists using GetClick's value, and stamps the time. Without that field, only Click
        // is incremented, through UpdateNum, and only if that field exists.
        if (bllCreate.CheckColumn(dr, "LastClickTime"))
        {
            string strSql = "update [" + modelInfoModel.TableName + "] set [Click]=[Click]+1";
            if (bllCreate.CheckColumn(dr, "DayClick"))
                strSql += ",[DayClick]=" + bllInfo.GetClick(dr, "dayclick");
            if (bllCreate.CheckColumn(dr, "WeekClick"))
                strSql += ",[WeekClick]=" + bllInfo.GetClick(dr, "weekclick");
            if (bllCreate.CheckColumn(dr, "MonthClick"))
                strSql += ",[MonthClick]=" + bllInfo.GetClick(dr, "monthclick");
            if (bllCreate.CheckColumn(dr, "QuarterClick"))
                strSql += ",[QuarterClick]=" + bllInfo.GetClick(dr, "quarterclick");
            // The timestamp is DateTime.Now formatted by ToString, so its text follows the
            // server's current culture.
            strSql += ",[LastClickTime]='" + DateTime.Now.ToString() + "' where [Id]=" + Id;
            bllModel.ExistsSql(strSql);
        }
        else if (bllCreate.CheckColumn(dr, "Click"))
            bllInfo.UpdateNum(modelInfoModel.TableName, "Id", Id, "Click", 1);
        // CreateInfoPage receives the chosen template, model, column, row and P, and its output is
        // the whole response body.
        Response.Write(bllCreate.CreateInfoPage(false, modelInfoTemplate, modelInfoModel, modelColumn, dr, P));
    }
}
