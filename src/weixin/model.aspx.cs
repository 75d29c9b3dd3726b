/*
 * WeChat model home page. After calling h.ExistsLogin with the request URL, it reads page P
 * (default 1) and ModelId from the query and loads the information model. It applies the IP limit
 * stored in the model's Charge setting, expands the model's WeiXinHomeTemplate with ModelId and P,
 * and writes the result as the response.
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

public partial class weixin_model : System.Web.UI.Page
{
    D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper(); 
    B_Create bllCreate = new B_Create();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    private int ModelId;
    B_InfoIpLimit bllInfoIpLimit = new B_InfoIpLimit();
    private int P = 1;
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
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null) D.Common.Function.UserMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The level is the IPLimit entry that GetSplitInfo reads at index 0 from the model's
        // Charge string; a non-numeric entry makes int.Parse throw before any output.
        bllInfoIpLimit.ExistsIp(int.Parse(bllInfoModel.GetSplitInfo("IPLimit", 0, modelInfoModel.Charge)));
        string PageContent = bllCreate.ReadTemplate(modelInfoModel.WeiXinHomeTemplate);
        Response.Write(bllCreate.CreateModelPageToTemplateContent(false, PageContent, null, null, ModelId, P));
    }
}
