/*
 * Builds three ways to embed one custom form in a template for a logged-in admin. Page_Load reads
 * the form id from the query string. On first load it fills three text boxes: a template tag, a
 * script snippet that fetches the form over Ajax into a placeholder div, and the form's full HTML
 * from the form service.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Common;
using D.Model;
using System.Text;

public partial class admin_form_Html : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_FieldStyle bllFieldStyle = new B_FieldStyle();
    B_Form bllForm = new B_Form();
    M_Form modelForm = new M_Form();
    B_Create bllCreate = new B_Create();
    B_Field bllField = new B_Field();

    int FormId;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin("FormWeb");        
        if (!string.IsNullOrEmpty(Request.QueryString["FormId"]))
        {
            try
            {
                // A missing or non-numeric FormId is ignored, so FormId stays 0 and the page is
                // built for id 0.
                FormId = int.Parse(Request.QueryString["FormId"]);
            }
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            modelForm = bllForm.GetModel(FormId);
            Page.Title = modelForm.Name+"三种调用代码:选择一种调用方法复制到模板中即可";
            // For FormId 5 this shows {D_Form_5}.
            txtLabel.Text = "{D_Form_" + FormId + "}";

            //Ajax调用
            StringBuilder ajaxBuilder = new StringBuilder();
            ajaxBuilder.Append("<div id='Div_" + B_FieldStyle.Prefix + FormId + "'></div>");
            // The script posts to GetAjaxForm.aspx under the application root and writes the
            // response into the div above. Both use the same Prefix plus id, so changing one side
            // means changing the other.
            ajaxBuilder.Append("<script language=\"javascript\">var data = XmlHttpPostMethodText(\"" + Param.ApplicationRootPath + "/common/GetAjaxForm.aspx?FormId=" + FormId + "\",\"\");document.getElementById('Div_" + B_FieldStyle.Prefix+FormId + "').innerHTML=data;</script>");
            txtAjax.Text = ajaxBuilder.ToString();



            txtHtml.Text = bllForm.GetFormHtml(FormId);
        }
    }
}
