/*
 * Renders one stored content item for an admin preview. Query-string numbers select the content
 * model, the record and a page value. The model's table name is used to find the record's row, and
 * B_Create turns the model, the row and the page value into HTML that is written straight to the
 * response. The login check and both lookups run before any output is written.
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
public partial class admin_browse_Info : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    /// <summary>
    /// These are parsed from the query string. A missing or non-numeric value leaves them at 0, and
    /// P is passed to CreateInfoPage as its last argument.
    /// </summary>
    private int P = 0;
    private int ModelId = 0;
    private int Id = 0;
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
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        bllAdmin.CheckIsLogin();
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel == null)
        {
            Function.UserMsg(0, "<li>该模型不存在或已删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        // The row is looked up in the table named by the model and matched on its Id column.
        DataRow row = bllInfo.GetInfo(modelInfoModel.TableName, "Id", Id);
        if (row == null)
        {
            Function.UserMsg(0, "<li>访问的内容不存在或已经被删除</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        Response.Write(bllCreate.CreateInfoPage(false, "", modelInfoModel, null, row, P));
    }
}
