/*
 * Displays one content record of an info model. The query string selects the model, column, record
 * and page. Page_Load runs gates in order: audit level, IP rule, deleted flag, external link, and
 * the ReadInfo permission check. It then chooses static or dynamic delivery. Static delivery
 * redirects to the generated page, or renders the page when the file is missing, and never reaches
 * the click update. Dynamic delivery updates the click counters and then writes the page built by
 * CreateInfoPage.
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
using D.Model;
using D.BLL;
using System.IO;


public partial class Info : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();

    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Info bllInfo = new B_Info();
    B_Model bllModel = new B_Model();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_UserGroup bllUserGroup = new B_UserGroup();
    M_UserGroup modelUserGroup = new M_UserGroup();
    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();
    B_UserAccount bllUserAccount = new B_UserAccount();
    B_Common bllCommon = new B_Common();
    B_InfoIpLimit bllInfoIpLimit = new B_InfoIpLimit();
    /// <summary>
    /// Page number passed to CreateInfoPage; 0 when missing or invalid.
    /// </summary>
    int P = 0;
    int ModelId = 0;
    int ColId = 0;
    int Id = 0;
    /// <summary>
    /// Content row loaded once in Page_Load and shared by every check, the click update and page
    /// generation.
    /// </summary>
    DataRow dr;
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try { P = int.Parse(Request.QueryString["P"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try { ColId = int.Parse(Request.QueryString["ColId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }

        // Site settings are loaded before any check; modelSite.Domain is used later to map static
        // URLs to disk.
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();

        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            Function.UserMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");

        // modelColumn may be null. Every later direct use is guarded by a null test; it is passed
        // unchecked only to CallInfoPower and the page builders.
        modelColumn = bllColumn.GetModel(ColId);

        dr = bllInfo.GetInfo(modelInfoModel.TableName, "Id", Id);
        if (dr == null)
            Function.UserMsg(0, "<li>访问的内容不存在或已经被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");


        //判断系统是否开启了审核功能 并 内容审核状态是否已审核
        if (bllCreate.CheckColumn(dr, "Auditing"))
        {
            // The required audit level starts from the model's Charge. The column's Charge
            // replaces it when the row's ReadPower is "2", or, for rows without ReadPower,
            // whenever a column is loaded. The row passes when its Auditing is at least this
            // level, e.g. level 1 blocks Auditing 0 and lets Auditing 1 through.
            int AuditingLock = int.Parse(bllInfoModel.GetSplitInfo("Auditing", 0, modelInfoModel.Charge));//模型
            if (bllCreate.CheckColumn(dr, "ReadPower"))
            {
                if (dr["ReadPower"].ToString() == "2" && modelColumn != null)
                    AuditingLock = int.Parse(bllCommon.GetSplitInfo("Auditing", 0, modelColumn.Charge));//栏目
            }
            else if (modelColumn != null)
                AuditingLock = int.Parse(bllCommon.GetSplitInfo("Auditing", 0, modelColumn.Charge));//栏目

            if (AuditingLock > int.Parse(dr["Auditing"].ToString()))
                Function.UserMsg(0, "<li>该内容未通过审核,无法访问</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");


        }


        //判断内容是否指定了IP访问
        if (bllCreate.CheckColumn(dr, "IPLimit"))
        {
            // The IP rule is taken from the row's IPLimit column if present, else from the
            // column's Charge, else from the model's Charge.
            bllInfoIpLimit.ExistsIp(int.Parse(dr["IPLimit"].ToString()));
        }
        else if (modelColumn != null)
        {
            bllInfoIpLimit.ExistsIp(int.Parse(bllCommon.GetSplitInfo("IPLimit", 0, modelColumn.Charge)));
        }
        else
        {
            bllInfoIpLimit.ExistsIp(int.Parse(bllInfoModel.GetSplitInfo("IPLimit", 0, modelInfoModel.Charge)));

        }


        // IsDelete counts as set when it is "1" or any casing of "true", which covers integer and
        // boolean storage.
        if (bllCreate.CheckColumn(dr, "IsDelete"))
            if (dr["IsDelete"].ToString() == "1" || dr["IsDelete"].ToString().ToLower() == "true")
                Function.UserMsg(0, "<li>访问的内容不存在或已经被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href='javascript:window.close()'>关闭本页</a></li>");

        //判断外部URL
        if (bllCreate.CheckColumn(dr, "IsOutUrl") && bllCreate.CheckColumn(dr, "OutUrl"))
        {
            // A non-boolean IsOutUrl makes bool.Parse throw; the empty catch absorbs this, and the
            // record is then handled as ordinary content.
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
        //前台权限判断
        bllUserAccount.CallInfoPower(modelInfoModel, modelColumn, dr, "ReadInfo");



        //判断是否生成静态页面
        bool IsCreateHtml = modelInfoModel.IsCreateHtml;
        // Precedence of the static flag: the model's value, replaced by the column's, replaced in
        // turn by a parseable IsCreate value in the row.
        if (modelColumn != null)
            IsCreateHtml = modelColumn.IsCreateInfo;

        if (bllCreate.CheckColumn(dr, "IsCreate"))
        {
            try
            {
                IsCreateHtml = bool.Parse(dr["IsCreate"].ToString());
            }
            catch { }
        }

        bool ismobile = Function.IsMobile();

        if (IsCreateHtml)
        {
            //获取生成的静态页面
            string Url = bllCreate.GetInfoUrl(ismobile, modelInfoModel, modelColumn, dr);
            // A URL that already starts with http is redirected to directly. Otherwise the Domain
            // part is mapped to disk to check whether the page was generated.
            if (!Url.StartsWith("http"))
            {


                string FilePath = Url.Replace(modelSite.Domain, Param.ApplicationRootPath);
                FilePath = Server.MapPath(FilePath);

                if (!File.Exists(FilePath))
                {
                    // The missing-file fallback renders the page and returns before the click
                    // update below.
                    Response.Write(bllCreate.CreateInfoPage(ismobile, "", modelInfoModel, modelColumn, dr, P));
                    return;
                }
                else
                {
                    Response.Redirect(Url);
                    Response.End();
                }
            }
            else
            {
                Response.Redirect(Url);
                Response.End();
            }

        }



        //增加点击量
        if (bllCreate.CheckColumn(dr, "LastClickTime"))
        {
            // With LastClickTime present, one UPDATE adds 1 to Click and sets each existing period
            // counter to the value GetClick derives from the row. It then stamps LastClickTime
            // with the server's current time and runs through ExistsSql.
            string sql = @"update [" + modelInfoModel.TableName + "] set [Click]=[Click]+1";

            if (bllCreate.CheckColumn(dr, "DayClick"))
                sql += ",[DayClick]=" + bllInfo.GetClick(dr, "dayclick");
            if (bllCreate.CheckColumn(dr, "WeekClick"))
                sql += ",[WeekClick]=" + bllInfo.GetClick(dr, "weekclick");
            if (bllCreate.CheckColumn(dr, "MonthClick"))
                sql += ",[MonthClick]=" + bllInfo.GetClick(dr, "monthclick");
            if (bllCreate.CheckColumn(dr, "QuarterClick"))
                sql += ",[QuarterClick]=" + bllInfo.GetClick(dr, "quarterclick");

            sql += @",[LastClickTime]='" + DateTime.Now.ToString() + @"' where [Id]=" + Id + "";
            bllModel.ExistsSql(sql);
        }
        else
        {
            // Without LastClickTime, only Click is incremented, and only if that column exists.
            if (bllCreate.CheckColumn(dr, "Click"))
                bllInfo.UpdateNum(modelInfoModel.TableName, "Id", Id, "Click", 1);
        }
        // Rendering uses the row as it was loaded, so the counts in this output do not yet include
        // this visit.
        Response.Write(bllCreate.CreateInfoPage(ismobile, "", modelInfoModel, modelColumn, dr, P)); 
    }
}
