/*
 * Returns a list fragment for AJAX calls by passing the posted paramStr, or an empty string when
 * it is absent, to B_Create.GetSpecialList and writing the result.
 */
using System;

public partial class common_GetAjaxSpecialLabel : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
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

        Response.Write(bllCreate.GetSpecialList(paramStr, true, false));
    }
}
