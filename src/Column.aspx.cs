/*
 * Serves a column listing page for a model and column taken from the query string, where missing
 * or unparsable ModelId, ColId and P leave 0, 0 and 1. It loads the site, model and column,
 * applies the IP limit and the column power check, then chooses an output path. Columns with
 * IsCreate redirect to a generated static page, creating the file first when it is absent; other
 * columns are rendered dynamically and written straight to the response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.IO;
using D.Model;
using D.BLL;
using D.Common;

public partial class Column : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    /// <summary>
    /// Starts at 1 so a missing or bad P shows the first page.
    /// </summary>
    int P = 1;
    int ModelId;
    int ColId;
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_InfoIpLimit bllInfoIpLimit = new B_InfoIpLimit();
    B_Common bllCommon = new B_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Site settings are loaded first because the static branch needs the domain to map URLs to
        // disk paths.
        modelSite = bllSite.GetModel();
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
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            try
            {
                P = int.Parse(Request.QueryString["P"]);
            }
            catch { }
        }
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null) Function.UserMsg(0, "<li>指定模型不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        modelColumn = bllColumn.GetModel(ColId);
        if (modelColumn == null) Function.UserMsg(0, "<li>指定栏目不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The IP limit is read from the column's Charge string through GetSplitInfo; int.Parse
        // throws if that value is not an integer.
        int IpLimit = int.Parse(bllCommon.GetSplitInfo("IPLimit", 0, modelColumn.Charge));
        bllInfoIpLimit.ExistsIp(IpLimit);
        bllColumn.CallColumnPower(modelColumn);
        // When IsOut is false the request is redirected to OutURL, and passing true ends the
        // response, so nothing below runs.
        if (!modelColumn.IsOut) Response.Redirect(modelColumn.OutURL, true);
        // With no model, the overload taking the column object builds the page.
        if (modelInfoModel == null)
        {
            Response.Write(bllCreate.CreateColumnPage(modelColumn, Function.IsMobile()));
        }
        else
        {
            if (modelColumn.IsCreate)
            {
                string Url = bllCreate.GetColumnUrl(modelInfoModel, modelColumn, P, Function.IsMobile());
                // Only URLs that do not start with "http" are checked on disk; the site domain is
                // swapped for the application root before MapPath.
                if (!Url.StartsWith("http"))
                {
                    string Mappath = Server.MapPath(Url.Replace(modelSite.Domain, Param.ApplicationRootPath));
                    // The missing static file is generated here, and the redirect below then
                    // serves it.
                    if (!System.IO.File.Exists(Mappath)) bllCreate.CreateColumnPage(Function.IsMobile(), "", null, null, modelInfoModel, ColId, P);
                }
                Response.Redirect(Url);
            }
            else
            {
                // Non-generated columns are built on every request for the parsed page P.
                Response.Write(bllCreate.CreateColumnPage(Function.IsMobile(), "", null, null, modelInfoModel, ColId, P));
            }
        }
    }
}
