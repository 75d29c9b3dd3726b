/*
 * Writes the search-form HTML for the Id query value on a first load; a missing or non-numeric Id
 * stays 0 and is passed on as 0.
 */
using System;

public partial class common_GetAjaxSearch : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private int Id = 0;
    D.BLL.B_Search bllSearch = new D.BLL.B_Search();

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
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

        if (!Page.IsPostBack)
        {
            Response.Write(bllSearch.GetSearchHtml(this.Id));
        }
    }
}
