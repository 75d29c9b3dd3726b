/*
 * Sets up a UBB text editor. Page_Load writes the editor's stylesheet and script links, under the
 * application root, into Litinfo. It also wires the font, size and colour dropdowns so that a
 * selection inserts a tag into the Content text box.
 */
using System;
using System.Text;
using System.Web.UI;
using D.Common;


public partial class Ubb : System.Web.UI.UserControl
{
    public string ContentVlaue
    {
        get { return Content.Text; }
        set { Content.Text = value; }
    }
    public string EditorChildID
    {
        get { return this.ClientID; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + Param.ApplicationRootPath + "/common/Ubb/images/post/edit.css\" />");
        sb.AppendLine("<script language=\"javascript\" src=\"" + Param.ApplicationRootPath + "/common/Ubb/images/post/boardeditor.js\"></script>");
        Litinfo.Text = sb.ToString();
        // Each onchange calls ubbTag with the id EditorChildID followed by _Content and a tag
        // built from the selected value, so picking red in DropDownList2 passes [color=red].
        DropDownList3.Attributes.Add("onchange", "ubbTag('" + EditorChildID + "_Content', '[font='+this.value+']')");
        DropDownList1.Attributes.Add("onchange", "ubbTag('" + EditorChildID + "_Content', '[size='+this.value+']')");
        DropDownList2.Attributes.Add("onchange", "ubbTag('" + EditorChildID + "_Content', '[color='+this.value+']')");



    }
}
