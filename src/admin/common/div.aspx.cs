/*
 * Builds an empty div tag from an optional id, class and style and inserts it at the caret in a
 * text field of the opener window. Page_Load reads the target control id from Control.
 * Button1_Click assembles the tag and writes script that splices it in and closes the window.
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

public partial class admin_common_div : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    protected string Control = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Control"]))
        {
            try
            {
                Control = Request.QueryString["Control"];
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Attributes are added only for boxes that are not blank, in id, class, style order; for
        // example, id box and class main give <div id="box" class="main"></div>.
        System.Text.StringBuilder sb = new System.Text.StringBuilder("<div");
        if (txtId.Text.Trim().Length != 0)
        {
            sb.Append(" id=\"" + txtId.Text.Trim() + "\"");
        }
        if (txtClass.Text.Trim().Length != 0)
        {
            sb.Append(" class=\"" + txtClass.Text.Trim() + "\"");
        }
        if (txtStyle.Text.Trim().Length != 0)
        {
            sb.Append(" style=\"" + txtStyle.Text.Trim() + "\"");
        }
        sb.Append("></div>");
        // With getSelection, the tag is inserted at the control's selectionStart; otherwise it
        // replaces the text of the current selection range. In both cases the tag is placed inside
        // a single-quoted script string.
        Response.Write("<script>window.opener.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(Control) + "\").focus();if (window.opener.getSelection){var n=window.opener.document.getElementById(\"" + HttpUtility.JavaScriptStringEncode(Control) + "\").selectionStart;" +
        "var value=window.opener.document.getElementById(\"" + HttpUtility.JavaScriptStringEncode(Control) + "\").value;var str = value.substring(0, n);var end=value.substring(n,value.length);window.opener.document.getElementById(\"" + HttpUtility.JavaScriptStringEncode(Control) + "\").value = str + '" + sb.ToString() + "' + end;}else{" +
        "window.opener.document.selection.createRange().text = '" + sb.ToString() + "';}window.close();</script>");
    }
}
