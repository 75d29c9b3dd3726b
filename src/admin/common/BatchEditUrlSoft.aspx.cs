/*
 * Serves a dialog page that edits or adds one "name|url" entry in a list box on the parent window.
 * Page_Load reads ControlId, url and index from the query string. On first load it splits url into
 * the two text boxes, or shows placeholder text when url is absent. Button1_Click writes back a
 * script. With no url it appends a new option; otherwise it overwrites the option at index. Either
 * way it then calls the parent's ListBoxText and closes the dialog frame.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;
using D.BLL;
using D.Model;
using ObriLin.COM;
using AjaxControlToolkit;
public partial class admin_common_BatchEditUrlSoft : System.Web.UI.Page
{
    private string url = string.Empty;
    protected string ControlId = string.Empty;
    /// <summary>
    /// Position of the option to overwrite. It stays 0 when index is missing or not an integer, so
    /// an edit then targets the first option.
    /// </summary>
    private int index = 0;
    B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }

        }
        if (!string.IsNullOrEmpty(Request.QueryString["url"]))
        {
            try
            {
                url = Request.QueryString["url"];
            }
            catch { }

        }
        if (!string.IsNullOrEmpty(Request.QueryString["index"]))
        {
            try
            {
                index = int.Parse(Request.QueryString["index"]);
            }
            catch { }

        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            if (url.Length == 0)
            {
                txtName.Text = "文件名称";
                txtUrl.Text = "http://";
                return;
            }
            try
            {
                txtName.Text = url.Split('|')[0];
                txtUrl.Text = url.Split('|')[1];
            }
            catch
            {
                txtName.Text = "文件名称";
                txtUrl.Text = "http://";
            }


        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        // Encoding lets the values sit inside the double-quoted script literals below. Both the
        // option text and its value become the same "name|url" string.
        string str = HttpUtility.JavaScriptStringEncode(txtName.Text.Trim() + "|" + txtUrl.Text.Trim());
        string id = HttpUtility.JavaScriptStringEncode(ControlId);
        if (url.Length == 0)
        {

            Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + id + "\");var length = lst1.options.length;var v = \"" + str + "\";var lst2=window.parent.ObriLin_$(\"" + id + "\");lst2.options[length] = new Option(v,v,true,true);window.parent.ListBoxText(\"" + id + "\");frameElement.api.close();</script>");

            return;
        }
        Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + id + "\");var v = \"" + str + "\";var lst2=window.parent.ObriLin_$(\"" + id + "\");lst2.options[" + index + "] = new Option(v,v,true,true);window.parent.ListBoxText(\"" + id + "\");frameElement.api.close();</script>");

    }


}
