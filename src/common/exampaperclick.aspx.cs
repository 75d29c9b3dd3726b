/*
 * Script endpoint that counts one view of a D_Exam_Paper row and returns a document.write call
 * showing the new count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class common_exampaperclick : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private int ItemId;
    private D.BLL.B_Info bllInfo = new D.BLL.B_Info();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ItemId"]))
        {
            try
            {
                ItemId = int.Parse(Request.QueryString["ItemId"]);
            }
            catch
            { }
        }

        // An unparsable or missing ItemId stays 0 and is looked up as such.
        DataRow drInfo = bllInfo.GetInfo("D_Exam_Paper", "ItemId", ItemId);
        // Response.End ends the request here when no row matches, so nothing is counted or
        // written.
        if (drInfo == null)
            Response.End();

        bllInfo.UpdateNum("D_Exam_Paper", "ItemId", ItemId, "Click", 1);
        // The count shown is the value read before the update plus one; e.g. a stored 41 prints
        // document.write("42").
        int Click = int.Parse(drInfo["Click"].ToString()) + 1;
        Response.Write("document.write(\"" + Click + "\")");
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
}
