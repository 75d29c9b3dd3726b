/*
 * Takes an error report about a page. The reported URL arrives in the "url" query value and is
 * prefilled on first load. The submit handler saves the encoded URL and text, the reporter's id,
 * the IP and the time as a report record. No login check is made here, so anonymous reports are
 * saved with user id 0.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class user_other_Report : System.Web.UI.Page
{
    private string url = string.Empty;
    B_Report bllReport = new B_Report();
    D.Model.M_Report modelReport = new D.Model.M_Report();

    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables storing of the response so the form is fetched fresh each time.
        Response.Cache.SetNoStore();

        if (!Page.IsPostBack)
        {
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            if (!string.IsNullOrEmpty(Request.QueryString["url"]))
            {
                try
                {
                    url = Request.QueryString["url"];
                }
                catch
                { }
            }
            txtUrl.Text = url;
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        modelReport.url = D.Common.Function.Encode(txtUrl.Text);
        modelReport.Content = D.Common.Function.Encode(txtContent.Text);
        // Stays 0 unless a login is detected and a login model is returned.
        int UserId = 0;
        if (bllUser.IsLogin())
        {
            modelUser = bllUser.GetLoginModel();
            if (modelUser != null)
                UserId = bllUser.GetLoginModel().UserId;
        }
        modelReport.UserId = UserId;
        modelReport.Ip = D.Common.Function.GetIp();
        modelReport.AddTime = DateTime.Now;
        bllReport.Add(modelReport);

        // Writes a script that shows a thank-you alert and closes the window, then Response.End
        // ends the page output.
        Response.Write("<script language=javascript>alert('非常感谢您举报错误信息');window.close();</script>");
        Response.End();
    }
}
