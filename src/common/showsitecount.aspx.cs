/*
 * Writes a script that prints the Count column of row Id 1 in table D_Count on each non-postback
 * request, with response caching disabled.
 */
using System;

public partial class common_showsitecount : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    D.BLL.B_Info bllInfo = new D.BLL.B_Info();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        if (!Page.IsPostBack)
        {
            var row = bllInfo.GetInfo("D_Count", "Id", 1);
            Response.Write("document.write(\"" + row["Count"].ToString() + "\")");
        }
    }
}
