/*
 * Adds one to the Click column of the D_InfoModel row whose ModelId comes from the query string,
 * doing so only when B_InfoModel finds that model.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class common_ModelClick : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    private D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();
    private D.BLL.B_Info bllInfo = new D.BLL.B_Info();
    private int ModelId;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                // A missing or non-integer value leaves ModelId at 0, which is then looked up like
                // any other id.
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            { }
        }
        // The existence check keeps unknown ids from being counted.
        modelInfoModel = bllInfoModel.GetModel(ModelId);
        if (modelInfoModel != null)
        {
            // Failures of the update are swallowed, so the request does not fail when the counter
            // cannot be written.
            try
            {
                bllInfo.UpdateNum("D_InfoModel", "ModelId", ModelId, "Click", 1);
            }
            catch
            { }
        }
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
