/*
 * Popup dialog that adds or edits one entry of a list box in the parent window, where each entry
 * is stored as name, link and encoded description joined by '|'. Page_Load reads ControlId, the
 * old entry and its index from the query string, and fills the text boxes with defaults or with
 * the parsed entry. Button1_Click rebuilds the entry and writes a script that puts it into the
 * parent list, refreshes it through ListBoxText and closes the dialog.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using D.Common;

public partial class common_BatchEditUrl : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.TextBox txtUrl;
    protected System.Web.UI.WebControls.TextBox txtContent;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Its emptiness decides add versus edit mode both when filling the fields and when saving.
    /// </summary>
    private string url=string.Empty;//旧URL
    protected string ControlId=string.Empty;
    /// <summary>
    /// Position of the option replaced in edit mode; stays 0 when the query value is absent or not
    /// an integer, because the parse failure is swallowed.
    /// </summary>
    int index;


    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();

        if (!string.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch
            { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["url"]))
        {
            try
            {
                url = Request.QueryString["url"];
            }
            catch
            { }
        }

        if (!string.IsNullOrEmpty(Request.QueryString["index"]))
        {
            try
            {
                index = int.Parse(Request.QueryString["index"]);
            }
            catch
            { }
        }



        // Fields are filled only on the first load, so a postback keeps what the user typed before
        // Button1_Click reads it.
        if (!this.Page.IsPostBack)
        {
            if (url.Length == 0)//为空，是新增状态
            {
                txtName.Text = "图片名称";
                txtUrl.Text = "http://";
                txtContent.Text = "图片描述";
            }
            else//修改状态
            {
                string[] allStr = url.Split(new char[] { '|' });
                txtName.Text = allStr[0].ToString();
                txtUrl.Text = allStr[1].ToString();
                try
                {
                    // Reverses the save order by URL-decoding first and then applying
                    // Function.Decode; any failure, including a missing third part, leaves the
                    // description empty.
                    txtContent.Text = D.Common.Function.Decode(D.Common.Function.UrlDecode(allStr[2].ToString()));
                }
                catch
                {
                    txtContent.Text = string.Empty;
                }
            }
        }

    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The whole entry is JavaScript-string-encoded because it is placed inside a double-quoted
        // script literal below; commas in the name become underscores.
        string url = HttpUtility.JavaScriptStringEncode(txtName.Text.Trim().Replace(",", "_") + "|" + txtUrl.Text.Trim() + "|" + D.Common.Function.UrlEncode(D.Common.Function.Encode(txtContent.Text.Trim())));

        // Mode comes from the field set in Page_Load, not from the local url declared above, which
        // shadows it.
        if (this.url.Length == 0)//为空，是新增状态
        {
            // Adds a selected Option at the current length, so it lands after the last entry.
            Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");var length = lst1.options.length;var v = \"" + url + "\";var lst2=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");lst2.options[length] = new Option(v,v,true,true);window.parent.ListBoxText(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");frameElement.api.close();</script>");
        }
        else
        {
            // Overwrites the option at index in place instead of appending.
            Response.Write("<script>var lst1=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");var v = \"" + url + "\";var lst2=window.parent.ObriLin_$(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");lst2.options[" + index + "] = new Option(v,v,true,true);window.parent.ListBoxText(\"" + HttpUtility.JavaScriptStringEncode(ControlId) + "\");frameElement.api.close();</script>");
        }
    }
}
