/*
 * Shows the stored HTML of one model on an admin page. After the admin login check, the Id query
 * value picks the model. On first load the skin stylesheet is linked and the text box is filled
 * from B_InsertWeb.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_model_Html : System.Web.UI.Page
{

    B_Admin bllAdmin = new B_Admin();
    B_FieldStyle bllFieldStyle = new B_FieldStyle();
    B_Create bllCreate = new B_Create();

    B_Field bllField = new B_Field();
    B_InsertWeb bllInsertWeb = new B_InsertWeb();

    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A value that isn't a valid int is ignored, so Id stays 0.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            txtHtml.Text=bllInsertWeb .GetModelHtml(Id );
        }
    }
}
