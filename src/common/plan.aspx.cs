/*
 * Page with no server-side logic; its Page_Load is empty.
 */
using System;
using System.Web.UI.WebControls;

public partial class common_plan : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
