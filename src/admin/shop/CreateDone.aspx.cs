/*
 * Admin page that checks the "CreateDone" shop permission and then generates the shop's completion
 * page, reporting success with a link back to shop settings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Shop.BLL;
using B_Create = D.Shop.BLL.B_Create;

public partial class admin_shop_CreateDone : System.Web.UI.Page
{
    B_Create bllCreate = new B_Create();
    B_Admin bllAdmin = new B_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("CreateDone");
        // Generation runs only on the initial request, not on postbacks from the page.
        if (!Page.IsPostBack)
        {
            bllCreate.CreateDone();
            Function.AdminMsg(D.Common.Msg.Type.Ok, "<li>成功生成完成页</li><li><a href=\"site/siteshop.aspx\">返回商城设置</a></li>");
        }
    }
}
