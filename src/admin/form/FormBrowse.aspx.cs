/*
 * Shows a read-only preview of one form in the admin area. It checks the "Form" login permission
 * and reads FormId from the query string. On first load it puts the form's name and its generated
 * HTML into two literals. A missing or non-numeric FormId leaves the id at 0, and 0 is then passed
 * to both lookups.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
public partial class admin_form_FormBrowse : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_FieldStyle bllFieldStyle = new D.BLL.B_FieldStyle();
    D.BLL.B_Form bllForm = new D.BLL.B_Form();
    D.Model.M_Form modelForm = new D.Model.M_Form();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    int FormId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Form");
        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]))
        {
            // A parse failure is swallowed, so FormId stays at its default of 0.
            try { FormId = int.Parse(Request.QueryString["FormId"]); }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl="../images/p_go.gif";
            // The model supplies only the title; the markup shown comes separately from
            // GetFormHtml for the same id.
            modelForm = bllForm.GetModel(FormId);
            LitFormName.Text = modelForm.Name;
            Literal1.Text = bllForm.GetFormHtml(FormId);
        }
    }
}
