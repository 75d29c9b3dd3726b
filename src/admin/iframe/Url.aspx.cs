/*
 * Lists URL addresses from GetUrlAddress in a repeater after checking the "Iframe" login. A name
 * search is filtered in memory with a DataView. The search button does not filter directly: it
 * redirects back to this page with the keyword and Type in the query string, and Page_Load does
 * the filtering on that new GET request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using D.BLL;

public partial class admin_iframe_Url : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Iframe bllIframe = new D.BLL.B_Iframe();
    /// <summary>
    /// Defaults to "1" and takes the raw query-string value when present; it is only carried back
    /// into the redirect URL.
    /// </summary>
    protected string Type = "1";
    string keyword = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Iframe");
        if (!string.IsNullOrEmpty(Request.QueryString["Type"]))
        {
            try
            {
                Type = Request.QueryString["Type"];
            }
            catch
            { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["keyword"]))
        {
            try
            {
                keyword = D.Common.Function.Filter(Request.QueryString["keyword"]);
            }
            catch
            { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = bllIframe.GetUrlAddress();
            // An empty keyword binds the whole table unfiltered.
            if (keyword.Length == 0)
                Repeater1.DataSource = dt;
            else
            {
                DataView dv = new DataView(dt);
                // The keyword is escaped before it goes into the filter expression, e.g. 50%
                // becomes Name like '%50[%]%'.
                dv.RowFilter = "Name like '%" + EscapeLikeValue(keyword) + "%'";
                Repeater1.DataSource = dv;
            }
            Repeater1.DataBind();
        }
    }
    protected void Button1_Click(object sender, System.EventArgs e)
    {
        // This local shadows the keyword field; the text is URL-encoded so spaces and ampersands
        // survive the round trip.
        string keyword = txtName.Text.Trim();
        Response.Redirect("url.aspx?keyword=" + Server.UrlEncode(keyword) + "&Type=" + Server.UrlEncode(Type));
    }

    /// <summary>
    /// Wraps *, %, [ and ] in brackets so they match literally in a RowFilter LIKE, and doubles
    /// single quotes so they cannot end the string literal; for example, a'b* becomes a''b[*].
    /// </summary>
    private static string EscapeLikeValue(string value)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char ch in value)
        {
            if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                sb.Append('[').Append(ch).Append(']');
            else if (ch == '\'')
                sb.Append("''");
            else
                sb.Append(ch);
        }
        return sb.ToString();
    }
}
