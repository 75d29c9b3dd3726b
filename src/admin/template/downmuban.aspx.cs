/*
 * Downloads a template from a URL on a background thread and polls its progress with a timer.
 * Button1_Click copies the form values into static fields of B_DownMuBan, sets State to true and
 * runs downURL on a new thread. While State stays true, Timer1_Tick shows Loadinfo. Once State is
 * false, the tick shows the final text, stops the timer, brings back the button and empties
 * Loadinfo. These fields are static, so every request in the application shares them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Threading;

public partial class admin_template_downmuban : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private Thread thread;    
    
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();        

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Timer1.Enabled = false;                                  
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        
        D.BLL.B_DownMuBan B_downMuBan = new D.BLL.B_DownMuBan();
        Button1.Visible = false;
        D.BLL.B_DownMuBan.State = true;        
        D.BLL.B_DownMuBan.URL = txtURL.Text.Trim();
        D.BLL.B_DownMuBan.charset = RadCodeType.SelectedValue;
        D.BLL.B_DownMuBan.ismobile = bool.Parse(radismobile.SelectedValue);
        D.BLL.B_DownMuBan.template = txtTemplate.Text.Trim();
        // All static fields are assigned before the thread starts, so downURL reads this request's
        // values.
        this.thread = new System.Threading.Thread(new System.Threading.ThreadStart(B_downMuBan.downURL));
        this.thread.Priority = System.Threading.ThreadPriority.Highest;
        this.thread.Start();
        Timer1.Enabled = true;
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        if (D.BLL.B_DownMuBan.State)
        {
            txtLoadInfo.Text = D.BLL.B_DownMuBan.Loadinfo.ToString();
            return;
        }
        
        Timer1.Enabled = false;
        Button1.Visible = true;
        
        try
        {
            txtLoadInfo.Text = D.BLL.B_DownMuBan.Loadinfo.ToString() ;
        }
        catch
        {
            
        }
        try
        {
            // Keeps only the last character of Loadinfo. On an empty builder the count is -1,
            // which throws, and the catch swallows it.
            D.BLL.B_DownMuBan.Loadinfo.Remove(0, D.BLL.B_DownMuBan.Loadinfo.Length -1);
        }
        catch
        { 
        }        
    }
}
