/*
 * Writes column navigation markup straight to the response. It takes paramStr from the posted form
 * and ColId from the query string, then calls B_Create.GetColumnNavigation with true and the
 * IsMobile result. A missing or non-integer ColId stays 0, and in that case a null column is
 * passed instead of a loaded one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class common_GetAjaxColumnNavigationLabel : System.Web.UI.Page
{
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private string paramStr = string.Empty;
    private D.BLL.B_Column bllColumn = new D.BLL.B_Column();
    private D.Model.M_Column modelColumn = new D.Model.M_Column();
    private int ColId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.Form["paramStr"]))
        {
            try
            {
                this.paramStr = Request.Form["paramStr"];
            }
            catch
            { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                this.ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch
            { }
        }
        // ColId 0 means no column, so null is passed rather than calling GetModel.
        if (this.ColId == 0)
            this.modelColumn = null;
        else
            this.modelColumn = this.bllColumn.GetModel(this.ColId);
        Response.Write(this.bllCreate.GetColumnNavigation(this.paramStr, this.modelColumn, true, D.Common.Function.IsMobile()));
    }
}
