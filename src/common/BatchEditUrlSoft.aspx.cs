/*
 * Dialog page that adds or edits one entry in a list box on the parent window, where each entry is
 * a name and a URL joined by '|'. The query string gives ControlId (the list box), url (the
 * existing entry, or empty to add) and index (its position). On first load the two text boxes are
 * filled from url or from placeholder text. On submit, a script is written that adds or replaces
 * the option in the parent, calls ListBoxText there and closes the dialog.
 */
using System;
using System.Web;

public partial class common_BatchEditUrlSoft : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    string Url = string.Empty;
    protected string ControlId = string.Empty;
    private int index = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                this.ControlId = Request.QueryString["ControlId"];
            }
            catch
            {
            }
        }
        // Parsed on every request, including the postback, so Button1_Click sees the same add or
        // edit mode as the first load.
        if (!string.IsNullOrEmpty(Request.QueryString["url"]))
        {
            try
            {
                this.Url = Request.QueryString["url"];
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["index"]))
        {
            try
            {
                // A missing or non-numeric index stays 0, so an edit then replaces the first
                // option.
                this.index = int.Parse(Request.QueryString["index"]);
            }
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            if (Url.Length == 0)
            {
                txtName.Text = "文件名称";
                txtUrl.Text = "http://";
            }
            else
            {
                try
                {
                    this.txtName.Text = this.Url.Split('|')[0];
                    this.txtUrl.Text = this.Url.Split('|')[1];
                }
                catch
                {
                    txtName.Text = "文件名称";
                    txtUrl.Text = "http://";
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Both parts are trimmed, rejoined with '|' and JavaScript-encoded so they can sit inside
        // the double-quoted script strings.
        string val = HttpUtility.JavaScriptStringEncode(txtName.Text.Trim() + "|" + txtUrl.Text.Trim());
        string controlId = HttpUtility.JavaScriptStringEncode(ControlId);
        if (Url.Length == 0)
        {
            // Add mode writes at options.length, the current option count, so the new selected
            // option lands after the last one.
            Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + controlId + "\");var length = lst1.options.length;var v = \"" + val + "\";var lst2=window.parent.ObriLin_$(\"" + controlId + "\");lst2.options[length] = new Option(v,v,true,true);window.parent.ListBoxText(\"" + controlId + "\");frameElement.api.close();</script>");
        }
        else
        {
            Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + controlId + "\");var v = \"" + val + "\";var lst2=window.parent.ObriLin_$(\"" + controlId + "\");lst2.options[" + index + "] = new Option(v,v,true,true);window.parent.ListBoxText(\"" + controlId + "\");frameElement.api.close();</script>");
        }
    }
}
