/*
 * Dialog page that builds the HTML of a purchase link for a shop model and hands it back through
 * bllCommon.WinOpenLhgDialog. Page_Load turns off response storing, checks the admin login and
 * reads Type, ModelId and ControlId from the query string. Button1_Click then builds the link when
 * Type is shopcart, compared case-insensitively.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;

public partial class admin_style_Shop : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private int ModelId;
    private string ControlId = string.Empty;
    private string Type = string.Empty;
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Asks browsers and proxies not to store this response.
        Response.Cache.SetNoStore();
        bllAdmin.CheckIsLogin();
        if (!String.IsNullOrEmpty(Request.QueryString["Type"]))
        {
            try
            {
                Type = Request.QueryString["Type"];
            }
            catch { }
        }
        if (!String.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                // A non-numeric ModelId makes int.Parse throw, and the catch leaves the field at
                // 0.
                ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch { }
        }
        if (!String.IsNullOrEmpty(Request.QueryString["ControlId"]))
        {
            try
            {
                ControlId = Request.QueryString["ControlId"];
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");//皮肤
            P_Go.ImageUrl = "../images/p_go.gif"; //设置样式按钮
            Literal2.Text = Param.ApplicationRootPath;
            switch (Type.ToLower())
            {
                case "shopcart":  //购物车
                    Literal1.Text = "设置购买按钮";
                    break;
                default:

                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string _txtHtml = string.Empty;
        switch (Type.ToLower())
        {
            case "shopcart":  //购物车
                 // With root path /, ModelId 5 and text Buy, this gives an anchor whose onclick is
                 // addCart(\'/\',5,0,{D_F_Id}) and whose text is Buy; the quotes around the root
                 // path are written with a backslash, and {D_F_Id} is kept as literal text.
                 _txtHtml = "<a href=\"javascript:\" onclick=\"addCart(\\'" + Param.ApplicationRootPath + "\\'," + ModelId + ",0,{D_F_Id})\">" + txtShopCart.Text + "</a>";
                break;
            // Any other Type leaves _txtHtml empty, and that empty string is still passed to
            // WinOpenLhgDialog.
            default:

                break;
        }

      

        Response.Write(bllCommon.WinOpenLhgDialog(_txtHtml));  //关闭窗口
    }
}
