/*
 * Serves a model listing page for ModelId and page P from the query string, with unparsable values
 * left at 0 and 1. After loading the model it applies the IP limit taken from the model's Charge
 * string. Models with IsCreate redirect to a static page, generating the file first when it is
 * missing; others are rendered dynamically.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Common;
using D.Model;

public partial class Model : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Info bllInfo = new B_Info();
    int P = 1;
    int ModelId;
    B_InfoIpLimit bllInfoIpLimit = new B_InfoIpLimit();
    protected void Page_Load(object sender, EventArgs e)
    {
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
        if (modelInfoModel == null) Function.UserMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // int.Parse throws if the IPLimit value in Charge is not an integer.
        int IpLimit = int.Parse(bllInfoModel.GetSplitInfo("IPLimit", 0, modelInfoModel.Charge));
        bllInfoIpLimit.ExistsIp(IpLimit);
        modelSite = bllSite.GetModel();
        if (modelInfoModel.IsCreate)
        {
            string Url = bllCreate.GetModelUrl(modelInfoModel, P, Function.IsMobile());
            // Only URLs that do not start with "http" get a disk check, with the domain replaced
            // by the application root before MapPath.
            if (!Url.StartsWith("http"))
            {
                string Mappath = Server.MapPath(Url.Replace(modelSite.Domain, Param.ApplicationRootPath));
                if (!System.IO.File.Exists(Mappath)) bllCreate.CreateModelPage(ModelId, Function.IsMobile());
            }
            Response.Redirect(Url);
            // Stops the dynamic rendering below from running for generated models.
            return;
        }
        Response.Write(bllCreate.CreateModelPage(Function.IsMobile(), "", null, null, ModelId, P));
    }
}
