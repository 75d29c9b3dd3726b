/*
 * Counts one view of a column: the column id from the query string is looked up, and only when
 * that column exists does its Click value in D_Column rise by one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class common_ColumnClick : System.Web.UI.Page
{
    private int ColId;
    B_Column bllColumn = new B_Column();
    D.Model.M_Column modelColumn = new D.Model.M_Column();
    B_Info bllInfo = new B_Info();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ColId"]))
        {
            try
            {
                // A missing or non-numeric value leaves ColId at 0, which is still looked up. Any
                // failure of the count update is swallowed.
                ColId = int.Parse(Request.QueryString["ColId"]);
            }
            catch { }
        }
        modelColumn = bllColumn.GetModel(ColId);
        if (modelColumn != null)
        {
            try
            {
                bllInfo.UpdateNum("D_Column", "ColId", ColId, "Click", 1); //增加一次浏览
            }
            catch { }
        }
    }
}
