/*
 * Shows one content record to a logged-in user by rendering it on request. The query string
 * supplies the model id, the record id and P, which is passed through to CreateInfoPage. The
 * model's table name is used to fetch the row. The generated page, desktop or mobile depending on
 * the request, is written straight to the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
public partial class user_browse_Info : System.Web.UI.Page
{
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    private int P;
    private int ModelId;
    private int Id;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllUser.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["P"]))
        {
            // A missing or non-numeric value leaves the field at its default of 0.
            try { P = int.Parse(Request.QueryString["P"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try { ModelId = int.Parse(Request.QueryString["ModelId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
            D.Common.Function.UserMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The record is looked up by its Id column in the table that the model names.
        DataRow info = bllInfo.GetInfo(modelInfoModel.TableName, "Id", Id);//获取相应的内容表
        if (info == null)
            D.Common.Function.UserMsg(0, "<li>访问的内容不存在或已经被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The empty string and null are passed as the second and fourth arguments to
        // CreateInfoPage.
        this.Response.Write(bllCreate.CreateInfoPage(D.Common.Function.IsMobile(), "", modelInfoModel, null, info, P));


    }
}
