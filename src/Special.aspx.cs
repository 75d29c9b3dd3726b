/*
 * Writes the special page built for the query string Id, which defaults to 0.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;

public partial class Special : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        Response.Write(bllCreate.CreateSpecial(Id, false));
    }
}
