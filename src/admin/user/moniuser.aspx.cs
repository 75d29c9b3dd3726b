/*
 * Admin page that signs the browser in as a chosen user. After the admin login check it loads the
 * user by UserId and writes the ObriLinUser cookie: the id in plain form, and the name, password
 * and nickname through DesEncrypt. It then redirects to the user area. If GetModel returns null,
 * no cookie is written and no redirect happens.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_user_moniuser : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private int UserId;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.bllAdmin.CheckIsLogin("User");
        if (!string.IsNullOrEmpty(Request.QueryString["UserId"]))
        {
            try
            {
                this.UserId = int.Parse(Request.QueryString["UserId"]);
            }
            catch
            { }
        }

        this.modelUser = this.bllUser.GetModel(this.UserId);
        if (this.modelUser != null)
        {
            HttpCookie _hc = new HttpCookie("ObriLinUser");
            _hc.Values["UserId"] = this.UserId.ToString();
            // UserName and NickName are URL-encoded before DesEncrypt; PassWord is encrypted as
            // stored.
            _hc.Values["UserName"] = D.Common.Function.DesEncrypt(D.Common.Function.UrlEncode(this.modelUser.UserName));
            _hc.Values["PassWord"] = D.Common.Function.DesEncrypt(this.modelUser.PassWord);
            _hc.Values["NickName"] = D.Common.Function.DesEncrypt(D.Common.Function.UrlEncode(this.modelUser.NickName));
            // The cookie lasts one day, and its Domain comes from the CookieDomain app setting.
            _hc.Expires = DateTime.Now.AddDays(1);
            _hc.Domain = System.Web.Configuration.WebConfigurationManager.AppSettings["CookieDomain"];
            System.Web.HttpContext.Current.Response.Cookies.Add(_hc);
            Response.Redirect(D.Common.Param.ApplicationRootPath + "/user/main.aspx");
        }
    }
}
