/*
 * Builds a cart addition from posted form fields, passes them to bllCommon.addCart with Other
 * URL-encoded, and writes the first three columns of the returned row as a "$"-separated response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using D.Shop.BLL;
using B_Common = D.Shop.BLL.B_Common;
using D.Shop.Model;
using D.BLL;
using D.Model;
using D.Common;

public partial class user_shop_addCart : System.Web.UI.Page
{
    B_Common bllCommon = new B_Common();
    /// <summary>
    /// Each number stays 0 when its form value is missing or not a valid integer, because parse
    /// errors are caught and ignored; for example, Number="abc" leaves Number at 0.
    /// </summary>
    int ModelId = 0, ColId = 0, Id = 0, Number = 0;
    string Guige = string.Empty;
    string Other = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the initial request does any work, so a postback writes nothing.
        if (!Page.IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.Form["ModelId"]))
            {
                try { ModelId = int.Parse(Request.Form["ModelId"]); }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.Form["ColId"]))
            {
                try { ColId = int.Parse(Request.Form["ColId"]); }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.Form["Id"]))
            {
                try { Id = int.Parse(Request.Form["Id"]); }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.Form["Number"]))
            {
                try { Number = int.Parse(Request.Form["Number"]); }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.Form["Guige"]))
            {
                try { Guige = Request.Form["Guige"]; }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.Form["Other"]))
            {
                try { Other = Request.Form["Other"]; }
                catch { }
            }
            // Other is URL-encoded before it is passed on, but Guige is passed exactly as posted.
            DataRow dr = bllCommon.addCart(ModelId, ColId, Id, Number, Guige, Function.UrlEncode(Other));
            // Joins three columns with "$", so values 1, ok and 3 give "1$ok$3".
            Response.Write(dr[0].ToString() + "$" + dr[1].ToString() + "$" + dr[2].ToString());
        }
    }
}
