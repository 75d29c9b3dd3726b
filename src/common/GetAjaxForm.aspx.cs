/*
 * Writes the HTML of one form, chosen by the FormId query value, straight into the response on the
 * first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class common_GetAjaxForm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();
    private D.BLL.B_Form bllForm = new D.BLL.B_Form();
    private D.Model.M_Form modelForm = new D.Model.M_Form();
    private D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    private D.BLL.B_Field bllField = new D.BLL.B_Field();


    /// <summary>
    /// Stays 0 when FormId is absent or not an integer, and that 0 is still passed to B_Form.
    /// </summary>
    private int FormId;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]))
        {
            try
            {
                FormId = int.Parse(Request.QueryString["FormId"]);
            }
            catch
            { }
        }
        if (!this.Page.IsPostBack)
        {
            modelForm = bllForm.GetModel(FormId);         
            // Text written here with Response.Write comes ahead of the page's own rendered markup.
            Response.Write(bllForm.GetFormHtml(FormId));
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
