/*
 * Shows the message stored in Session["UserMsg"], URL-decoded. When there is none, it shows links
 * back home and to the previous page instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_m_msg : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            try
            {
                // With no session entry, ToString on null throws and the catch shows the fallback
                // links; any other failure here does the same.
                LitTitle.Text = D.Common.Function.UrlDecode(Session["UserMsg"].ToString());
            }
            catch
            {
                LitTitle.Text = "<li><a href=\"" + D.Common.Param.ApplicationRootPath + "/\">返回首页</a></li><li><a href='javascript:window.history.back()'>返回上一页</a></li>";
            }
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

}
