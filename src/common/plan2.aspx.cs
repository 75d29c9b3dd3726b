/*
 * Appends the current server time as one line to 111.txt at the site root on each request,
 * creating the file first when it does not exist.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

public partial class common_plan2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string FName = Server.MapPath("/111.txt");
        if (!File.Exists(FName))
        {
            File.Create(FName).Close();
        }

        using (System.IO.StreamWriter sw = System.IO.File.AppendText(FName))
        {
            sw.WriteLine(System.DateTime.Now.ToString());
            sw.Close();
        }
    }
}
