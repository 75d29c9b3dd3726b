/*
 * Shows the page-generation log file CreateLog.txt, which sits next to this page, in a text box
 * and lets the administrator empty it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Text;

public partial class admin_create_CreateLog : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The file is read as UTF-8; if it is missing or reading fails, the text box stays
            // empty.
            string filepath = Server.MapPath("CreateLog.txt");
            if (File.Exists(filepath))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(filepath, Encoding.GetEncoding("UTF-8")))
                    {
                        txtCreateLog.Text = sr.ReadToEnd();
                        sr.Close();
                        sr.Dispose();
                    }
                }
                catch
                { }
            }
        }
    }
    protected void ObriLin_Submit_Click(object sender, EventArgs e)
    {
        // File.CreateText truncates the existing file; because of the File.Exists check, a missing
        // file is not created.
        string filepath = Server.MapPath("CreateLog.txt");
        //清空日志文件
        if (File.Exists(filepath))
        {
            //创建StreamWriter对象，并向该对象写入信息
            using (StreamWriter sw = File.CreateText(filepath))
            {
                // The empty WriteLine leaves the cleared log holding a single line break.
                sw.WriteLine("");
                sw.Close();
            }
        }
        // The success message is shown whether or not a file existed.
        D.Common.Function.AdminMsg(1, "<li>成功清除日志</li><li><a href='Create/CreateLog.aspx'>返回上一页</a></li>");
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
}
