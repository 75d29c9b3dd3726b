/*
 * Shows an admin three ways to embed the search form whose number arrives in the "Id" query value:
 * a label tag, an Ajax snippet that loads the form into a div, and the form HTML from
 * GetSearchHtml. Id stays 0 when the value is missing or not an integer. The page is marked
 * no-store, and the fields are filled only on the first request.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObriLin.COM;
using D.Common;
using D.Model;
using D.BLL;
using Wuqi.Webdiyer;

public partial class admin_model_SearchHtml : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Search bllSearch = new D.BLL.B_Search();
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        //调用强制登录函数
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            // For Id 7 the label reads {D_Search_7}.
            txtLabel.Text = "{D_Search_" + Id + "}";
            StringBuilder content = new StringBuilder();
            // The script below targets this same element id, built from B_FieldStyle.Prefix and
            // Id, so both must change together.
            content.Append("<div id='Div_Search_" + B_FieldStyle.Prefix + Id + "'></div>");
            // The script posts to GetAjaxSearch.aspx with the same Id and writes the response text
            // into the div.
            content.Append("<script language=\"javascript\">var data = XmlHttpPostMethodText(\"" + Param.ApplicationRootPath + "/common/GetAjaxSearch.aspx?Id=" + Id + "\",\"\");document.getElementById('Div_Search_" + B_FieldStyle.Prefix + Id + "').innerHTML=data;</script>");
            txtAjax.Text = content.ToString();
            //生成模型HTML标签
            txtHtml.Text = bllSearch.GetSearchHtml(Id);
        }
    }
}
