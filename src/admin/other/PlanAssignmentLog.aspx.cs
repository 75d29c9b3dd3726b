/*
 * Shows the scheduled-task log kept in PlanLog.txt, next to this page. The admin can clear the log
 * or run the scheduled work at once. The log is read into the text box only on first load, and
 * read errors leave the box empty. Clearing goes through the same mapped path, so the file that is
 * shown and the file that is cleared are the same one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_other_PlanAssignmentLog : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected TextBox txtPlanLog;
    protected Button ObriLin_Submit;
    protected Button Button1;
    protected HtmlForm form1;
    B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Server.MapPath resolves the relative name against this page's folder, not the
            // application root.
            string fname = Server.MapPath("PlanLog.txt");
            if (File.Exists(fname))
            {
                try
                {
                    // Reads the whole file as UTF-8 into the text box. Any failure is swallowed.
                    using (StreamReader sr = new StreamReader(fname, System.Text.Encoding.GetEncoding("UTF-8")))
                    {
                        txtPlanLog.Text = sr.ReadToEnd();
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch { }
            }
        }
    }

    protected void ObriLin_Submit_Click(object sender, EventArgs e)
    {
        string fname = Server.MapPath("PlanLog.txt");
        // A missing log is not created. It only gets truncated if it already exists.
        if (File.Exists(fname))
        {
            // File.CreateText truncates the existing file, so the old log is replaced by a single
            // blank line.
            using (StreamWriter sw = File.CreateText(fname))
            {
                sw.WriteLine("");
                sw.Close();
            }
        }
        // The success message is shown even when no log file existed.
        Function.AdminMsg(1, "<li>成功清除日志</li><li><a href='other/PlanAssignmentLog.aspx'>返回上一页</a></li>");
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Runs the scheduled assignment work at once. No message is shown afterwards.
        B_PlanAssignment bllPa = new B_PlanAssignment();
        bllPa.Run();
    }
}
