/*
 * Shows one form record. FormInfoId picks the form definition, Id picks the row in its table, and
 * P is a page number handed to page generation. The click count is raised before output. When the
 * form uses static HTML and the generated file exists on disk, the browser is redirected to it.
 * Otherwise the page is rendered in this response with CreateFormInfo, which gets a mobile flag
 * from Function.IsMobile.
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

public partial class FormInfo : System.Web.UI.Page
{

    B_Create bllCreate = new B_Create();

    B_FormInfo bllFormInfo = new B_FormInfo();
    M_FormInfo modelFormInfo = new M_FormInfo();
    B_Info bllInfo = new B_Info();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    /// <summary>
    /// Passed unchanged to CreateFormInfo; 0 when missing or not a number.
    /// </summary>
    int P = 0;
    int FormInfoId = 0;
    int Id = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try { P = int.Parse(Request.QueryString["P"]); }
            catch { }
        }


        if (!string.IsNullOrEmpty(Request.QueryString["FormInfoId"]))
        {
            try { FormInfoId = int.Parse(Request.QueryString["FormInfoId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }

        // The form definition supplies the table name and whether static pages are generated.
        modelFormInfo = bllFormInfo.GetModel(FormInfoId);
        if (modelFormInfo == null)
            Function.UserMsg(0, "<li>该表单内容不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        DataRow dr = bllInfo.GetInfo(modelFormInfo.TableName, "Id", Id);
        if (dr == null)
            Function.UserMsg(0, "<li>访问的内容不存在或已经被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");


        //增加点击量
        if (bllCreate.CheckColumn(dr, "Click"))
            bllInfo.UpdateNum(modelFormInfo.TableName, "Id", Id, "Click", 1);

        // Site settings are needed only to turn the static page URL back into a disk path.
        modelSite = bllSite.GetModel();
        if (modelFormInfo.IsCreateHtml)
        {
            //获取生成的静态页面
            string Url = bllCreate.GetFormInfoUrl(modelFormInfo, dr);

            // The site Domain prefix is swapped for the application root so MapPath can locate the
            // generated file, e.g. Domain D plus /form/5.html becomes root/form/5.html.
            string FilePath = Url.Replace(modelSite.Domain, Param.ApplicationRootPath);
            FilePath = Server.MapPath(FilePath);

            if (!File.Exists(FilePath))
            {
                // When the static file is missing, the page is rendered inline rather than
                // redirecting to a page that does not exist.
                Response.Write(bllCreate.CreateFormInfo(modelFormInfo, dr, P, Function.IsMobile()));
                return;
            }
            else
            {
                Response.Redirect(Url);
            }
        }
        else
        {
            Response.Write(bllCreate.CreateFormInfo(modelFormInfo, dr, P, Function.IsMobile()));
        }
    }
}
