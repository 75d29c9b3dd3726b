/*
 * Runs a site import on a background thread and shows its progress through a polling timer. The
 * button handler puts the folder and the file list into static fields of D.Export.site, sets its
 * State flag and starts ImportSite on a new thread. Each timer tick then reads the static Per and
 * Loadinfo values until State turns false. Because these fields are static, every request in the
 * application process sees the same import state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Threading;
using AjaxPro;
using D.Export;
using System.Text.RegularExpressions;
using D.BLL;

public partial class admin_site_ExportSite : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    Thread thread;
    D.Export.site blliste = new site();//初始化站点导入
    protected void Page_Load(object sender, EventArgs e)
    { bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Utility.RegisterTypeForAjax(typeof(site));
            panelBarSide.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/loadingbg.gif";
            panelProgress.BackImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/ProgressBarbg.gif";

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Button1.Visible = false;
        // State is set before the thread starts, so the first tick already treats the import as
        // running.
        D.Export.site.State = true;
        D.Export.site.folder = txtFolder.Text.Trim();
        string file = txtFile.Text.Trim();
        //将换行替换为$分隔
        file = Regex.Replace(file, "\r\n", "$", RegexOptions.IgnoreCase);
        file = Regex.Replace(file, "\n", "$", RegexOptions.IgnoreCase);
        D.Export.site.file = file;
        thread = new Thread(new ThreadStart(blliste.ImportSite));
        thread.Priority = ThreadPriority.Highest;
        thread.Start();
        Timer1.Enabled = true;
    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
        if (D.Export.site.State == true)
        {
            int per = D.Export.site.Per;
            // Per is scaled by 6 pixels, so a value of 50 gives a 300-pixel bar.
            panelProgress.Width = per * 6;
            txtLoadInfo.Text = D.Export.site.Loadinfo.ToString();
        }
        else
        {
            // A false State ends polling; the final Loadinfo text is still shown once, and any
            // exception on that step is ignored.
            Timer1.Enabled = false;
            try
            {
                txtLoadInfo.Text = D.Export.site.Loadinfo.ToString();
            }
            catch { }
            try
            {
                D.Export.site.Loadinfo.Remove(0, D.Export.site.Loadinfo.Length - 1);
            }
            catch { }
        }
    }
}
