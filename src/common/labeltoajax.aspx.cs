/*
 * Renders one label as raw output for an AJAX request. The query-string ids select the info model,
 * column, info row and label, and B_Create.GetTemplateContent builds the label by its name from
 * these, together with the mobile flag. Any id that is missing or not a number stays 0.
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
using D.BLL;
using D.Model;

public partial class common_labeltoajax : System.Web.UI.Page
{
    int Id = 0;
    int ModelId = 0;
    int ColId = 0;
    int InfoId = 0;

    B_Label bllLabel = new B_Label();
    M_Label modelLabel = new M_Label();

    B_Create bllCreate = new B_Create();

    B_InfoModel bllInfoModel = new B_InfoModel();
    M_InfoModel modelInfoModel = new M_InfoModel();

    B_Column bllColumn = new B_Column();
    M_Column modelColumn = new M_Column();

    B_Info bllInfo = new B_Info();
    DataRow drInfo;


    protected void Page_Load(object sender, EventArgs e)
    {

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
        if (!string.IsNullOrEmpty(Request.QueryString["InfoId"]))
        {
            try { InfoId = int.Parse(Request.QueryString["InfoId"]); }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }

        modelInfoModel = bllInfoModel.GetModel(ModelId);
        modelColumn = bllColumn.GetModel(ColId);

        // The info row is read from the model's table by its Id column; without a model, drInfo
        // stays null and is passed on as null.
        if (modelInfoModel != null)
        {
            drInfo = bllInfo.GetInfo(modelInfoModel.TableName, "Id", InfoId);
        }

        modelLabel = bllLabel.GetModel(Id);
        // Nothing is written when no label has this Id.
        if (modelLabel != null)
            Response.Write(bllCreate.GetTemplateContent(modelLabel.Name, null, modelInfoModel, modelColumn, null, null, null, drInfo, null, 0, 0, Function.IsMobile()));
    }
}
