/*
 * After the CreateCheckOut permission check, generates the shop checkout page on the first
 * request, then shows a success message linking back to shop settings.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace D.WebSite
{
    public partial class admin_shop_CreateCheckOut : System.Web.UI.Page
    {
        D.Shop.BLL.B_Create bllCreate = new D.Shop.BLL.B_Create();
        D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();//检查管理员的登录问题
        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLoginForShopPower("CreateCheckOut");//检查管理员的登录问题

            if (!Page.IsPostBack)
            {
                
                bllCreate.CreateCheckOut();//生成结算页
                D.Common.Function.AdminMsg(1, "<li>成功生成结算页</li><li><a href=\"site/siteshop.aspx\">返回商城设置</a></li>");
            }
        }
    }
}
