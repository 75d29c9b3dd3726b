/*
 * Adds one to the Count value of row 1 in D_Count on every request that is not a postback, as a
 * site-wide view counter.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;

public partial class common_sitecount : System.Web.UI.Page
{
    B_Info bllInfo = new B_Info();
    private int Id = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            bllInfo.UpdateNum("D_Count", "Id", Id, "Count", 1);//网站浏览总数
        }
    }
}
