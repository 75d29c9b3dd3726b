/*
 * Generates an HTML table from the admin's settings and inserts its markup into a text field of
 * the opener window. Page_Load reads the target control id from Control and makes the three colour
 * boxes read-only in the browser. Button1_Click builds an HtmlTable with optional border, padding,
 * spacing, colours, class, size, alignment and style. It renders the table to a string, escapes
 * line breaks and tabs, and writes script that puts the markup at the caret in the opener's
 * control and closes the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using System.IO;

public partial class admin_common_Table : System.Web.UI.Page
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
            // Read-only only stops typing in the browser; the values still post back.
            txtbackground.Attributes.Add("readonly", "");
            txtbgColor.Attributes.Add("readonly", "");
            txtBorderColor.Attributes.Add("readonly", "");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        HtmlTable tb = new HtmlTable();
        // Each optional attribute is set only when its box is not blank, and a non-numeric value
        // throws from int.Parse.
        if (txtBorder.Text.Trim().Length != 0)
        {
            tb.Border = int.Parse(txtBorder.Text.Trim());
        }
        if (txtcellpadding.Text.Trim().Length != 0)
        {
            tb.CellPadding = int.Parse(txtcellpadding.Text.Trim());
        }
        if (txtcellspacing.Text.Trim().Length != 0)
        {
            tb.CellSpacing = int.Parse(txtcellspacing.Text.Trim());
        }
        // Row and column counts are required; a count of 0 or less gives a table with no rows or
        // no cells.
        int row = int.Parse(txtRow.Text.Trim());
        int col = int.Parse(txtCol.Text.Trim());
        for (int i = 0; i < row; i++)
        {
            HtmlTableRow htr = new HtmlTableRow();
            for (int j = 0; j < col; j++)
            {
                HtmlTableCell htc;
                // HtmlTableCell() also defaults to td, so every cell renders as td whichever
                // branch runs.
                if (i <= 0)
                    htc = new HtmlTableCell("td");
                else
                    htc = new HtmlTableCell();
                htr.Cells.Add(htc);
            }
            tb.Rows.Add(htr);
        }
        if (txtbgColor.Text.Trim().Length != 0)
        {
            tb.BgColor = txtbgColor.Text.Trim();
        }
        if (txtBorderColor.Text.Trim().Length != 0)
        {
            tb.BorderColor = txtBorderColor.Text.Trim();
        }
        if (txtCss.Text.Trim().Length != 0)
        {
            tb.Attributes.Add("class", txtCss.Text);
        }
        if (txtWidth.Text.Trim().Length != 0)
        {
            // Joins the number with the unit chosen in the matching drop-down; for example, text
            // 100 with a selected value of px gives 100px.
            tb.Width = txtWidth.Text.Trim() + dropWidth.SelectedValue;
        }
        if (txtHeight.Text.Trim().Length != 0)
        {
            tb.Height = txtHeight.Text.Trim() + dropHeight.SelectedValue;
        }
        // "0" means no alignment was chosen.
        if (dropalign.SelectedValue != "0")
        {
            tb.Align = dropalign.SelectedValue;
        }
        if (txtStyle.Text.Trim().Length != 0)
        {
            tb.Attributes.Add("style", txtStyle.Text.Trim());
        }      
        StringWriter sw = new StringWriter();
        HtmlTextWriter htw = new HtmlTextWriter(sw);
        tb.RenderControl(htw);
        //javascript输出代码时，换行符要处理一次，否则出错
        string sTmp = sw.ToString().Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        sw.Close();
        // Encoded once and reused in every getElementById call below.
        string jsControl = HttpUtility.JavaScriptStringEncode(Control);
        // When getSelection exists, the markup is spliced into the control's value at
        // selectionStart. Otherwise it replaces the text of the current selection range.
        Response.Write("<script>window.opener.ObriLin_$(\"" + jsControl + "\").focus();if (window.opener.getSelection){var n=window.opener.document.getElementById(\"" + jsControl + "\").selectionStart;" +
        "var value=window.opener.document.getElementById(\"" + jsControl + "\").value;var str = value.substring(0, n);var end=value.substring(n,value.length);window.opener.document.getElementById(\"" + jsControl + "\").value = str + '" + sTmp + "' + end;}else{" +
        "window.opener.document.selection.createRange().text = '" + sTmp + "';}window.close();</script>");
    }
}
