/*
 * Writes a JavaScript document.write call that prints one field of an info record. ModelId selects
 * the info model, whose table holds the record found by Id, and fieldName picks the column. When
 * the model or record is missing, or the column fails CheckColumn, the script prints 0 instead.
 */
using System;
using System.Data;

public partial class common_OtherClick : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private int ModelId;
    private int Id;
    private string fieldName = string.Empty;

    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                this.ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                this.Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["fieldName"]))
        {
            try
            {
                this.fieldName = Request.QueryString["fieldName"];
            }
            catch
            {
            }
        }

        modelInfoModel = bllInfoModel.GetModel(this.ModelId);
        if (modelInfoModel == null)
        {
            Response.Write("document.write(\"" + 0 + "\")");
            // Response.End stops the request here, so the lines below never run with a null model.
            Response.End();
        }
        DataRow row = bllInfo.GetInfo(modelInfoModel.TableName, "Id", this.Id);
        if (row == null)
        {
            Response.Write("document.write(\"" + 0 + "\")");
            Response.End();
        }
        // The JavaScript content type is set only after the null checks, so the early 0 replies go
        // out with the default type.
        Response.AppendHeader("Content-type", "text/javascript; charset=utf-8");
        if (bllCreate.CheckColumn(row, this.fieldName))
        {
            // HTML-encoded first and then JavaScript-encoded, so the value prints as text inside
            // the double-quoted string.
            Response.Write("document.write(\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.HtmlEncode(row[this.fieldName].ToString())) + "\")");
        }
        else
        {
            Response.Write("document.write(\"" + 0 + "\")");
            Response.End();
        }
    }
}
