/*
 * Code-behind for the order-finished page. On the first load it only points the CssName link at
 * the shared shop stylesheet. Profile and ApplicationInstance are read from the current
 * HttpContext.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using System.Web.SessionState;

public partial class user_shop_ShoppingDone : System.Web.UI.Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Set only when the page is not a postback.
            CssName.Attributes.Add("href", "../css/css.css");
        }
    }

    #region ==========asp.net 2.0 中default.aspx.cs头部需要添加如下代码==========
    /// <summary>
    /// 用Profile代替Session
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    }

    /// <summary>
    /// 用Context.ApplicationInstance代替Application
    /// </summary>
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    #endregion
}
