/*
 * Loads the map API script and creates a map in the element with id container, centred on a
 * configured city.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

public partial class house_map : System.Web.UI.Page
{
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();


    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The script tag carries the BaiDuMapAK app setting as its key and goes through
            // GetTemplateContent; a null result leaves the literal empty.
            LitJs.Text = bllCreate.GetTemplateContent("<script type=\"text/javascript\" src=\"http://api.map.baidu.com/api?v=1.5&ak=" + System.Configuration.ConfigurationManager.AppSettings["BaiDuMapAK"] + "\"></script>") ?? "";

            string mapDefaultCity = System.Configuration.ConfigurationManager.AppSettings["MapDefaultCity"];

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<script type=\"text/javascript\">");
            sb.AppendLine("var map = new BMap.Map(\"container\");");
            // Zoom level 11 is fixed; the city name from MapDefaultCity is inserted into the
            // script as a quoted string.
            sb.AppendLine("map.centerAndZoom(\"" + mapDefaultCity + "\", 11);");
            sb.AppendLine("</script>");
            Literal1.Text = sb.ToString();
        }
    }
}
