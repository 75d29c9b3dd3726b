/*
 * Returns an info list as raw output for an AJAX request. It takes the posted paramStr field and
 * the ModelId and ColId query values, loads the matching info model and column, and writes what
 * B_Create.GetInfoList builds, passing the mobile flag from Function.IsMobile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.DBUtility;
using D.BLL;
using D.Common;

public partial class common_GetAjaxLabel : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    string paramStr = string.Empty;
    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();
    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();
    int ColId = 0;
    int ModelId = 0;
    protected void Page_Load(object sender, EventArgs e)
    {       
        if (!string.IsNullOrEmpty(Request.Form["paramStr"]))
        {
            try { paramStr = Request.Form["paramStr"]; }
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

        modelInfoModel = bllInfoModel.GetModel(ModelId);
        // ColId 0 is also the result of a missing or unparsable parameter; in that case null is
        // passed as the column instead of looking one up.
        if (ColId != 0)
            modelColumn = bllColumn.GetModel(ColId);
        else
            modelColumn = null;
        Response.Write(bllCreate.GetInfoList(paramStr, null, modelInfoModel, modelColumn, null, true, D.Common.Function.IsMobile()));
    }

}
