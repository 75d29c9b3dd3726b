/*
 * Writes the single page built for the Id in the query string, which stays 0 when missing or
 * unparsable.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class SinglePage : System.Web.UI.Page
{
    private int Id;
    B_SinglePage bllSinglePage = new B_SinglePage();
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
        Response.Write(bllSinglePage.GetCreateSinglePage(Id));
    }
}
