/*
 * Returns a child-list fragment for AJAX calls. It reads the label parameters from the posted
 * paramStr and an optional column from the ColId query value. It then writes the output of
 * B_Create.GetChildForList, passing whether the request comes from a mobile device.
 */
using System;

public partial class common_GetAjaxChildLabel : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private int ColId = 0;
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    string paramStr = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.Form["paramStr"]))
        {
            try
            {
                this.paramStr = Request.Form["paramStr"];
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                this.ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch
            {
            }
        }

        // A missing or non-numeric ColId stays 0, so no column model is passed.
        if (ColId != 0)
            modelColumn = bllColumn.GetModel(ColId);
        else
            modelColumn = null;
        Response.Write(bllCreate.GetChildForList(paramStr, null, this.modelColumn, true, D.Common.Function.IsMobile()));
    }

    D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
}
