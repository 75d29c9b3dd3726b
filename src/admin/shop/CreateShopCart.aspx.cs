/*
 * On an admin's first request, after the shop permission check, regenerates the shop cart page and
 * shows a success message with a link back to shop settings.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using D.Common;
using D.BLL;
using D.Model;

using D.Shop.BLL;

public partial class admin_shop_CreateShopCart : System.Web.UI.Page
{
    D.Shop.BLL.B_Create bllCreate = new D.Shop.BLL.B_Create();
    B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("CreateShopCart");
        // Postbacks skip this block, so the cart page is rebuilt only on the initial GET.
        if (!Page.IsPostBack)
        {
            bllCreate.CreateShopCart();
            Function.AdminMsg(1, "<li>成功生成购物车页</li><li><a href=\"site/siteshop.aspx\">返回商城设置</a></li>");
        }
    }
}
