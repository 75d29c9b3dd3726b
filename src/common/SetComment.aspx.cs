/*
 * Page with no server-side logic; Page_Load does nothing.
 */
using System;

public partial class common_SetComment : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
