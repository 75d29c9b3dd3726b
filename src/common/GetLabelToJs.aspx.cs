/*
 * Returns a JavaScript statement that writes a label's template content into the calling page; the
 * labelId query value selects the label, its name selects the template, and an unknown label
 * writes an empty string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.Model;
using D.BLL;
public partial class common_GetLabelToJs : System.Web.UI.Page
{
    private B_Create bllCreate = new B_Create();
    private B_Label bllLabel = new B_Label();
    private M_Label modelLabel = new M_Label();
    private int labelId = 1;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // int.Parse throws if labelId is missing or not a whole number.
            labelId = int.Parse(Request.QueryString["labelId"]);
            modelLabel = bllLabel.GetModel(labelId);
            if (modelLabel != null)
            {
                //则返回数据
                string Str = bllCreate.GetTemplateContent(modelLabel.Name);

                // Encoding escapes quotes, backslashes and line breaks so the content stays inside
                // the double-quoted script string.
                Response.Write("document.write(\"" + HttpUtility.JavaScriptStringEncode(Str) + "\");");
            }
            else
            {
                Response.Write("document.write(\"\");");
            }
        }
    }
}
