/*
 * Counts one view of a special: the Id from the query string is looked up, and only when that
 * record exists does the Click value of its D_Special row rise by one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class common_SpecialClick : System.Web.UI.Page
{
    B_Special bllSpecial = new B_Special();
    D.Model.M_Special modelSpecial = new D.Model.M_Special();
    B_Info bllInfo = new B_Info();
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A missing or non-numeric Id leaves 0, which is still looked up. Failures of the
                // count update are swallowed.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        modelSpecial = bllSpecial.GetModel(Id);
        if (modelSpecial != null)
        {
            try
            {
                bllInfo.UpdateNum("D_Special", "Id", Id, "Click", 1); //增加一次浏览
            }
            catch { }
        }
    }
}
