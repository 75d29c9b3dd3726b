/*
 * Page_Load is empty, so this page adds no server-side behaviour and serves only its markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class editor_ckeditor_plugins_wordtohtml_dialogs_wordtohtml : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
