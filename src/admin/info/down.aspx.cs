/*
 * Sends a file to a logged-in admin. After CheckIsLogin, the filepath query value is turned into a
 * physical path with Server.MapPath and handed to B_DownLoadFile.DownLoad.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;

    public partial class admin_info_down : System.Web.UI.Page
    {
        string filepath=string.Empty;
        B_DownLoadFile bllDownLoadFile = new B_DownLoadFile();
        B_Admin bllAdmin = new B_Admin();
		protected void Page_Load(object sender, EventArgs e)
		{
            bllAdmin.CheckIsLogin();
            if (!string.IsNullOrEmpty(Request.QueryString["filepath"]))
            {
                try
                {
                    filepath = Request.QueryString["filepath"];
                }
                catch { }
            }
            // Server.MapPath resolves a relative value against the requesting page's folder, so a
            // bare file name points into admin/info.
            filepath = Server.MapPath(filepath);
            bllDownLoadFile.DownLoad(filepath);
		}
	}
