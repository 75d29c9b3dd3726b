/*
 * Shows a logged-in user the order being paid and renders the online payment markup for a chosen
 * payment platform. Page_Load reads OrderNum and OrderType from the query string and calls
 * GetShow, which fills the labels and, for type 1 shop orders, sets Price from the order total. On
 * first load the platforms fill the radio list and the default one is bound. A later selection
 * change rebinds with the chosen Id through BindPayOnline.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using D.BLL;
using D.Model;
using D.Shop.BLL;
using D.Shop.Model;

public partial class user_shop_PayPlatform : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    string OrderNum = string.Empty;
    B_ShopOrders bllShopOrders = new B_ShopOrders();
    M_ShopOrders modelShopOrders = new M_ShopOrders();
    B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
    M_ShopPayPlatform modelShopPayPlatform = new M_ShopPayPlatform();
    B_PayOnline bllPayOnline = new B_PayOnline();
    /// <summary>
    /// Stays "0" unless GetShow finds a type 1 order; it is passed as both amount arguments of
    /// GetPayOnline.
    /// </summary>
    string Price = "0";
    /// <summary>
    /// Stays 0 when the query value is missing or not an integer, which sends GetShow to its
    /// default branch.
    /// </summary>
    int OrderType;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["OrderNum"]))
        {
            try { OrderNum = Request.QueryString["OrderNum"]; }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["OrderType"]))
        {
            try { OrderType = int.Parse(Request.QueryString["OrderType"]); }
            catch { }
        }
        // Runs on postbacks too, so OrderNum and Price are set again before the selection handler
        // calls BindPayOnline.
        GetShow();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            DataTable dt = new DataTable();
            dt = bllShopPayPlatform.GetAll();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    RadioPayPlatform.Items.Add(new ListItem(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Id"].ToString()));
                    // IsDefault is compared as text so that both a boolean "True" and a numeric 1
                    // mark the default platform.
                    if (dt.Rows[i]["IsDefault"].ToString().ToLower() == "true" || dt.Rows[i]["IsDefault"].ToString().ToLower() == "1")
                    {
                        // Index i is the item just added. If several rows are default,
                        // LitPayOnline ends up with the markup of the last one.
                        RadioPayPlatform.Items[i].Selected = true;
                        BindPayOnline(int.Parse(dt.Rows[i]["Id"].ToString()));
                    }
                }
            }
        }
    }
    void GetShow()
    {
        switch (OrderType)
        {
            case 1:
                LitOrderType.Text = "商品订单";
                modelShopOrders = bllShopOrders.GetModel(OrderNum);
                if (modelShopOrders != null)
                {
                    LitTatalMoney.Text = "￥" + modelShopOrders.TatalMoney.ToString();
                    Price = modelShopOrders.TatalMoney.ToString();
                }
                break;
            case 2: LitOrderType.Text = "点卡订单";
                    break;
            default: break;
        }
        // The order number comes straight from the query string, so it is encoded before display.
        LitOrderNum.Text = HttpUtility.HtmlEncode(OrderNum);
    }
    void BindPayOnline(int Id)
    {
        LitPayOnline.Text = bllPayOnline.GetPayOnline(Id, OrderNum, Price, OrderType, modelUser.UserId, Price);
    }
    protected void RadioPayPlatform_SelectedIndexChanged(object sender, EventArgs e)
    {
        int Id = int.Parse(RadioPayPlatform.SelectedValue);
        BindPayOnline(Id);
    }
}
