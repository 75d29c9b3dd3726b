/*
 * WeChat-facing column page that renders one column listing through the column's WeChat template.
 * It first calls h.ExistsLogin with the request URL. It then reads ModelId, ColId and page P from
 * the query; bad numbers leave 0, 0 and 1. Next it loads the model and column, applies the
 * column's IP limit and access rules, and redirects away when IsOut is false. Finally it writes
 * the generated HTML directly to the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using D.BLL;
using D.Model;

public partial class weixin_column : System.Web.UI.Page
{
    D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper();
    B_Create bllCreate = new B_Create();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    private int ModelId;
    private int P = 1;
    private int ColId;
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_InfoIpLimit bllInfoIpLimit = new B_InfoIpLimit();
    B_Common bllCommon = new B_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
        h.ExistsLogin(Request.Url.ToString());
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
        if (modelInfoModel == null) D.Common.Function.UserMsg(0, "<li>指定模型不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        modelColumn = bllColumn.GetModel(ColId);
        if (modelColumn == null) D.Common.Function.UserMsg(0, "<li>指定栏目不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The IP limit level is the IPLimit entry that GetSplitInfo reads at index 0 from the
        // column's Charge string; a non-numeric entry makes int.Parse throw.
        bllInfoIpLimit.ExistsIp(int.Parse(bllCommon.GetSplitInfo("IPLimit", 0, modelColumn.Charge)));

        bllColumn.CallColumnPower(modelColumn);

        // The redirect happens when IsOut is false and sends the visitor to OutURL; Redirect with
        // true ends the response, so the template is not rendered.
        if (!modelColumn.IsOut)
        {
            Response.Redirect(modelColumn.OutURL, true);
            Response.End();
        }

        // The column's WeiXinColumnTemplate is read and expanded with the model, ColId and P, and
        // the result becomes the whole response body.
        string PageContent = bllCreate.ReadTemplate(modelColumn.WeiXinColumnTemplate);
        Response.Write(bllCreate.CreateColumnPageToTemplateContent(false, PageContent, null, null, modelInfoModel, ColId, P));
    }
}
