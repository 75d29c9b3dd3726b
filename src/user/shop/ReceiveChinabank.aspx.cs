/*
 * Handles the browser's return from the online-bank gateway on the first, non-postback load. It
 * reads the order number, status, amount and currency from the request and recomputes an MD5
 * digest over them plus the platform's stored key. It compares that digest with the one sent back;
 * when they match and the status is "20", it shows success and, for product orders, updates the
 * order status, otherwise it shows failure. It then writes one account record per order number and
 * pay status, tagged with the logged-in user, and a paid record also triggers the stock update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.Common;

/// <summary>
/// 接收支付平台返回
/// </summary>
public class user_shop_ReceiveChinabank : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlLink CssName;
    protected System.Web.UI.WebControls.Literal LitResult;
    protected System.Web.UI.WebControls.Literal LitOrderNum;
    protected System.Web.UI.WebControls.Literal LitMoney;
    protected System.Web.UI.WebControls.Literal LitInfo;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    string v_oid = string.Empty;
    string v_pstatus = string.Empty;
    string v_pstring = string.Empty;
    string v_pmode = string.Empty;
    string v_md5str = string.Empty;
    string v_md5info = string.Empty;
    string v_amount = string.Empty;
    string v_moneytype = string.Empty;
    string remark1 = string.Empty;
    string remark2 = string.Empty;
    D.Shop.BLL.B_ShopOrders bllShopOrders = new D.Shop.BLL.B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();
    D.Shop.BLL.B_ShopPayPlatform bllShopPayPlatform = new D.Shop.BLL.B_ShopPayPlatform();
    D.Shop.Model.M_ShopPayPlatform modelShopPayPlatform = new D.Shop.Model.M_ShopPayPlatform();
    D.Shop.BLL.B_ShopAccounts bllShopAccounts = new D.Shop.BLL.B_ShopAccounts();
    D.Shop.Model.M_ShopAccounts modelShopAccounts = new D.Shop.Model.M_ShopAccounts();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    Encoding encodingGB2312 = Encoding.GetEncoding("GB2312");

    int OrderType = 0;  //订单类型：1、商品订单，2、充值订单
    int PayPlatformId = 0;//支付平台ID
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
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!Page.IsPostBack)
        {
            //gb2312编码方式
            Encoding encod = Encoding.GetEncoding("gb2312");
            //对浏览器输出使用gd2312编码方式
            Response.ContentEncoding = encod;
            Page.Title = "网银在线支付结果页—powered by ObriLin";
            CssName.Attributes.Add("href", "../css/css.css");
            string pay_passwd = string.Empty;
            // OrderType and PayPlatformId come from the query string. A missing or non-numeric
            // value is swallowed and leaves 0, and an OrderType of 0 matches no case in the later
            // switches.
            if (!string.IsNullOrEmpty(Request.QueryString["OrderType"]))
            {
                try { OrderType = int.Parse(Request.QueryString["OrderType"]); }
                catch { }
            }
            if (!string.IsNullOrEmpty(Request.QueryString["PayPlatformId"]))
            {
                try { PayPlatformId = int.Parse(Request.QueryString["PayPlatformId"]); }
                catch { }
            }
            v_oid = Request["v_oid"];
            // The platform row supplies the MD5 key. If GetModel returns null the key stays empty,
            // and the empty-key test below then forces the failure branch.
            modelShopPayPlatform=bllShopPayPlatform.GetModel(PayPlatformId);
            if (modelShopPayPlatform != null)
                pay_passwd = modelShopPayPlatform.md5;
            LitOrderNum.Text = HttpUtility.HtmlEncode(v_oid);
            v_pstatus = Request["v_pstatus"];
            v_pstring = Request["v_pstring"];
            v_pmode = string.Empty;
            v_md5str = Request["v_md5str"];
            v_amount = Request["v_amount"];
            v_moneytype = Request["v_moneytype"];
            remark1 = Request["remark1"];
            remark2 = Request["remark2"];

            // The digest input is a plain concatenation in this fixed order: order number, status,
            // amount, currency, key. For example, "A1", "20", "9.50", "CNY" and key "k" give
            // "A1209.50CNYk".
            v_md5info = v_oid + v_pstatus + v_amount + v_moneytype + pay_passwd;
            //md5加密
            v_md5info = FormsAuthentication.HashPasswordForStoringInConfigFile(v_md5info, "md5").ToUpper();

            // All three conditions must hold: a non-empty key, so a platform without a key never
            // counts as paid; an exact digest match; and a status of "20".
            if (pay_passwd.Length > 0 && v_md5info == v_md5str && v_pstatus.Equals("20"))//验证成功并且成功支付
            {
                LitResult.Text = "恭喜您，订单支付成功";
                //订单状态为支付
                modelShopAccounts.PayStatus = 1;
                LitMoney.Visible = true;
                LitMoney.Text = "本次交易金额：￥" + v_amount;
                switch (OrderType)
                {
                    case 1://订单支付
                        // Both status updates run only when no paid account record exists yet for
                        // this order. Because that record is added further down, loading the same
                        // return page again does not repeat them.
                        if (!bllShopAccounts.Exists(v_oid, 1))
                        {
                            bllShopOrders.UpdateOrderStatus(v_oid, 1, 1);
                            bllShopOrders.UpdateOrderStatus(v_oid, 1, 2);
                        }
                        break;
                }
            }
            else//支付失败
            {
                modelShopAccounts.PayStatus = 0;
                LitResult.Text = "很抱歉，订单支付失败";
                
            }
            //添加支付记录
            if (!bllShopAccounts.Exists(v_oid, modelShopAccounts.PayStatus))
            {
                int UserId = 0;
                string UserName = string.Empty;
                // The user comes from the current login. When GetLoginModel returns null, the
                // record keeps UserId 0 and an empty name.
                modelUser = bllUser.GetLoginModel();
                if (modelUser != null)
                {
                    UserId = modelUser.UserId;
                    UserName = modelUser.UserName;
                }
                modelShopAccounts.UserId = UserId;
                modelShopAccounts.UserName = UserName;
                modelShopAccounts.OrderNum = v_oid;
                modelShopAccounts.OrderType = OrderType;
                modelShopAccounts.PayType = 2;
                // decimal.Parse throws if v_amount is absent or not numeric, and it runs before
                // Add, so in that case no record is written.
                modelShopAccounts.Price = decimal.Parse(v_amount);//实际在线支付金额
                modelShopAccounts.PayBank = v_pmode; //支付银行
                modelShopAccounts.MoneyType = v_moneytype;
                modelShopAccounts.PayPlatform = modelShopPayPlatform.Name; //支付平台
                // OrderType 1 and 2 share the same text, while any other value leaves Content at
                // the model's default.
                switch (OrderType)
                {
                    case 1:
                    case 2:
                        modelShopAccounts.Content = "支付订单";
                        break;
                    case 3:
                        modelShopAccounts.Content = "在线支付";
                        break;
                }
                modelShopAccounts.AddTime = DateTime.Now;
                bllShopAccounts.Add(modelShopAccounts);
                // Stock is updated only for a paid record, and only when that record was newly
                // added here.
                if (modelShopAccounts.PayStatus == 1)
                    bllShopOrders.UpdateKucun(v_oid);
            }
            // Links back to the site root from Param.ApplicationRootPath and to the user centre.
            LitInfo.Text = "<a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a> <span style=\"margin-left:20px;\"><a href=\"../main.aspx\">进入用户中心</a></span>";

        }
    }
}
