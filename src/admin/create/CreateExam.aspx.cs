/*
 * Turns exam categories and the exam home page into static pages from an admin screen. Page_Load
 * checks the login, reloads exam and site settings on every request, and on the first request
 * fills ColumnList with the category tree. Each button works in one of two ways. When the site's
 * ServerThread setting is 1, it writes the job into static members of B_Create and redirects to
 * Create.aspx. Otherwise it generates the pages inline, reports progress through bllCreate and
 * ends the response. When mobile pages are enabled, each item is generated a second time with the
 * mobile flag set to true.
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
using D.Model;
using System.Text;
using System.Collections.Generic;

public partial class admin_create_CreateExam : System.Web.UI.Page
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_SiteExam bllSiteExam = new D.BLL.B_SiteExam();
    private D.Model.M_SiteExam modelSiteExam = new D.Model.M_SiteExam();
    private D.BLL.B_AdminLog bllAdminLog = new D.BLL.B_AdminLog();
    private D.BLL.B_ExamClass bllExamClass = new D.BLL.B_ExamClass();
    private D.Model.M_ExamClass modelExamClass = new D.Model.M_ExamClass();
    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        // Both models are reloaded on every request, including postbacks, so the button handlers
        // read the current settings rather than the empty instances the fields start with.
        modelSiteExam = bllSiteExam.GetModel();
        modelSite = bllSite.GetModel();
        if (!Page.IsPostBack)
        {
            // The stylesheet path is built from the current skin name, so the page follows the
            // admin's chosen skin.
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl="../images/p_go.gif";
            // The generation buttons assume the exam settings allow static pages; an admin message
            // is raised when they do not.
            if (!modelSiteExam.IsCreatePage)
                D.Common.Function.AdminMsg(0, "<li>考试系统参数设置没有开启生成静态页面功能</li><li><a href='javascript:history.back()'>返回上一页</a></li>");

            // Each row supplies CnName as the display text and Id as the item value; the buttons
            // later pass that value to int.Parse, so the values must be numeric.
            DataTable dtExam = bllExamClass.GetClassTree(0);
            for (int i = 0; i < dtExam.Rows.Count; i++)
                ColumnList.Items.Add(new ListItem(dtExam.Rows[i]["CnName"].ToString(), dtExam.Rows[i]["Id"].ToString()));
        }
    }
    /// <summary>
    /// 生成所有栏目
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Every item is collected whether or not it is selected; for example, ids 3, 5 and 9 give
        // "3,5,9," before trimming.
        StringBuilder strColumnId = new StringBuilder();
        for (int i = 0; i < ColumnList.Items.Count; i++)
        {
            strColumnId.Append(ColumnList.Items[i].Value + ",");
        }
        // The trailing comma is removed, so Split later yields exactly one entry per id, for
        // example "3,5,9".
        if (strColumnId.ToString().EndsWith(","))
            strColumnId.Remove(strColumnId.Length - 1, 1);
        if (strColumnId.ToString().StartsWith(","))
            strColumnId.Remove(0, 1);
        if (strColumnId.Length == 0)
            D.Common.Function.AdminMsg(0, "<li>无任何栏目可生成</li><li><a href='javascript:history.back()'>返回上一页</a></li>");

        // In threaded mode the job is described only through static members of B_Create, which
        // outlive this request. Tatal -1 and ProgValue 0 reset the counters, and IsExecute marks a
        // job as running.
        if (modelSite.ServerThread == 1)
        {
            // This must run before the static members are overwritten, so a running job is
            // detected first.
            ExistsCreate();
            string tableName = string.Empty;
            B_Create.strColumnId = strColumnId.ToString();
            B_Create.tableName = tableName;
            B_Create.Tatal = -1;
            B_Create.CreateValue = "examclass";
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            Response.Redirect("Create.aspx");
        }
        else
        {
            string[] strCols = strColumnId.ToString().Split(',');
            bllCreate.beginProgress();
            bllCreate.setTatal(strCols.Length);
            bllCreate.setProgress(0);
            // j counts finished categories from 1; with 3 categories, integer division gives
            // progress 33, 66 and then 100.
            for (int i = 0, j = 1; i < strCols.Length; i++, j++)
            {
                bllCreate.CreateExamClass(int.Parse(strCols[i]), false);
                if (modelSite.IsOpenMobile)
                    bllCreate.CreateExamClass(int.Parse(strCols[i]), true);
                int pper = j * 100 / strCols.Length;
                bllCreate.setProgress(pper);
            }
            // Progress is forced to 100, so the bar also ends full when the loop reported a lower
            // value.
            bllCreate.setProgress(100);
            bllCreate.OtherFinishProgress("<span style=\"margin-right:50px;\">生成完成</span>");
            bllCreate.ClearHashTable();
            // The response ends here, so no page markup follows the progress output.
            Response.End();
        }
    }
    /// <summary>
    /// 生成选中栏目
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the selected items are collected; after that, the handling matches the generate-all
        // button.
        StringBuilder strColumnId = new StringBuilder();
        for (int i = 0; i < ColumnList.Items.Count; i++)
        {
            if (ColumnList.Items[i].Selected)
                strColumnId.Append(ColumnList.Items[i].Value + ",");
        }
        if (strColumnId.ToString().EndsWith(","))
            strColumnId.Remove(strColumnId.Length - 1, 1);
        if (strColumnId.ToString().StartsWith(","))
            strColumnId.Remove(0, 1);
        if (strColumnId.Length == 0)
            D.Common.Function.AdminMsg(0, "<li>没有选择任何分类</li><li><a href='javascript:history.back()'>返回上一页</a></li>");

        // The same static hand-off to Create.aspx is used as in the generate-all path.
        if (modelSite.ServerThread == 1)
        {
            ExistsCreate();
            string tableName = string.Empty;
            B_Create.strColumnId = strColumnId.ToString();
            B_Create.tableName = tableName; 
            B_Create.Tatal = -1;
            B_Create.CreateValue = "examclass";
            B_Create.ProgValue = 0;
            B_Create.IsExecute = true;
            Response.Redirect("Create.aspx");
        }
        else
        {
            // Each selected id is parsed and generated in turn, followed by its mobile version
            // when mobile pages are enabled.
            string[] strCols = strColumnId.ToString().Split(',');
            bllCreate.beginProgress();
            bllCreate.setTatal(strCols.Length);
            bllCreate.setProgress(0);
            for (int i = 0, j = 1; i < strCols.Length; i++, j++)
            {
                bllCreate.CreateExamClass(int.Parse(strCols[i]), false);
                if (modelSite.IsOpenMobile)
                    bllCreate.CreateExamClass(int.Parse(strCols[i]), true);
                int pper = j * 100 / strCols.Length;
                bllCreate.setProgress(pper);
            }
            bllCreate.setProgress(100);
            bllCreate.OtherFinishProgress("<span style=\"margin-right:50px;\">生成完成</span>");
            bllCreate.ClearHashTable();
            Response.End();
        }
    }
    /// <summary>
    /// 生成考试系统首页
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (modelSite.ServerThread == 1)
        {
            // The running check is done here directly instead of through ExistsCreate, because the
            // home page does not depend on ColumnList; the method returns after the message.
            if (B_Create.IsExecute)
            {
                D.Common.Function.AdminMsg(0, "<li>当前线程正在运行</li><li><a href='create/Create.aspx'>查看生成状态</a></li>");
                return;
            }
            // No strColumnId or tableName is set for this job; CreateValue "examindex" alone
            // identifies it.
            B_Create.CreateValue = "examindex";
            B_Create.IsExecute = true;
            B_Create.Tatal = -1;
            B_Create.ProgValue = 0;
            bllAdminLog.Add("create", "生成考试系统首页");
            Response.Redirect("Create.aspx");
        }
        else
        {
            bllCreate.beginProgress();
            // The home page counts as a single unit of work.
            bllCreate.setTatal(1);
            bllCreate.setProgress(0);
            bllCreate.CreateExamIndex(false);
            if (modelSite.IsOpenMobile)
                bllCreate.CreateExamIndex(true);
            bllCreate.setProgress(100);
            bllCreate.OtherFinishProgress("<span style=\"margin-right:50px;\">生成完成</span>");
            bllCreate.ClearHashTable();
            // The log entry is added only after inline generation finishes, while the threaded
            // path logs before redirecting.
            bllAdminLog.Add("create", "生成考试系统首页");
            Response.End();
        }
    }

    /// <summary>
    /// Two guards run before a threaded job: one for a job already marked as executing and one for
    /// an empty category list.
    /// </summary>
    private void ExistsCreate()
    {
        if (B_Create.IsExecute)
            D.Common.Function.AdminMsg(0, "<li>当前线程正在运行生成任务</li><li><a href='Create/Create.aspx'>查看生成任务</a></li>");
        if (ColumnList.Items.Count == 0)
            D.Common.Function.AdminMsg(0, "<li>无任何栏目可生成</li><li><a href='javascript:history.back()'>返回上一页</a></li>");
    }
}
