/*
 * Handles the browser's return from Alipay. The extra_common_param query value, split on '|',
 * gives the user id, platform id, order type and amount, and the platform's md5 field, also split
 * on '|', gives the key and the seller e-mail. Every query parameter is copied into a sorted
 * dictionary and passed with notify_id to AlipayClass.AlipayNotify. Payment counts as verified
 * only when its ResponseTxt is "true" and its Mysign equals the sign parameter. For a finished or
 * successful trade it marks product orders paid or credits a top-up, then, once per order, writes
 * an account record, a user account entry and the stock update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.Configuration;
using D.BLL;
using D.Model;
using D.Common;

/*声明：以下代码是用于支付宝付款成功返回页面
 *
 */
public class user_shop_Receivealipay : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl CssName;
    protected System.Web.UI.WebControls.Literal LitResult;
    protected System.Web.UI.WebControls.Literal LitOrderNum;
    protected System.Web.UI.WebControls.Literal LitMoney;
    protected System.Web.UI.WebControls.Literal LitInfo;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Business-layer objects and models are created fresh for each request and used only within
    /// Page_Load.
    /// </summary>
    D.Shop.BLL.B_ShopOrders bllShopOrders = new D.Shop.BLL.B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();
    D.Shop.BLL.B_ShopPayPlatform bllShopPayPlatform = new D.Shop.BLL.B_ShopPayPlatform();
    D.Shop.Model.M_ShopPayPlatform modelShopPayPlatform = new D.Shop.Model.M_ShopPayPlatform();
    D.Shop.BLL.B_ShopAccounts bllShopAccounts = new D.Shop.BLL.B_ShopAccounts();
    D.Shop.Model.M_ShopAccounts modelShopAccounts = new D.Shop.Model.M_ShopAccounts();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();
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

        // There is no IsPostBack check, so the title, the stylesheet and all the processing below
        // run on every request.
        modelSite = bllSite.GetModel();
        Page.Title = "支付宝在线支付结果页—" + modelSite.SiteName;
        CssName.Attributes.Add("href", "../css/css.css");
        // The expected shape is "userid|platformId|orderType|money"; for example, "12|3|1|99.00"
        // gives userid 12, PayPlatformId 3, OrderType 1 and Money 99.00. A missing segment (index
        // out of range) or an unparsable one is caught and leaves that value at 0.
        string attach = Request.QueryString["extra_common_param"];
        if (!string.IsNullOrEmpty(attach))
        {

            int userid = 0;
            int PayPlatformId = 0;
            int OrderType = 0;
            decimal Money = 0;
            try { userid = int.Parse(attach.Split('|')[0]); }
            catch { }
            try { PayPlatformId = int.Parse(attach.Split('|')[1]); }
            catch { }
            try { OrderType = int.Parse(attach.Split('|')[2]); }
            catch { }
            try { Money = decimal.Parse(attach.Split('|')[3]); }
            catch { }

            // The platform's md5 column must hold the key and the seller e-mail separated by '|'.
            // Without the separator, index 1 throws.
            modelShopPayPlatform = bllShopPayPlatform.GetModel(PayPlatformId);
            //生成一个SortedDictionary类的排序字典数组
            SortedDictionary<string, string> aliPayRequestGet = GetRequestGet();
            String alipaykey = modelShopPayPlatform.md5.Split('|')[0];
            String alipaysellerEmail = modelShopPayPlatform.md5.Split('|')[1];

            // Charset, sign type and transport are fixed values passed straight to AlipayNotify.
            String alipayinputCharset = "utf-8";
            String alipaysignType = "MD5";
            String alipaytransport = "http";

            String alipaytradeNo = Request.QueryString["trade_no"];//支付宝交易号
            String alipayorderNo = Request.QueryString["out_trade_no"];//获取支付宝的反馈参数
            String total_fee = Request.QueryString["total_fee"];//获取总金额
            String subject = Request.QueryString["subject"];//商品名称、订单名称
            String body = Request.QueryString["body"];//商品描述、订单备注、描述
            String buyeremail = Request.QueryString["buyer_email"];//买家支付宝账号
            String tradeStatus = Request.QueryString["trade_status"];//交易状态
            if (aliPayRequestGet.Count > 0)
            {
                // AlipayNotify receives the sorted parameters, notify_id, the key, the seller
                // e-mail and the fixed settings. Only its ResponseTxt and Mysign are read
                // afterwards.
                AlipayClass.AlipayNotify apn = new AlipayClass.AlipayNotify(aliPayRequestGet, Request.QueryString["notify_id"], alipaykey, alipaysellerEmail, alipayinputCharset, alipaysignType, alipaytransport);
                string responseTxt = apn.ResponseTxt;
                string sign = Request.QueryString["sign"];
                string mysign = apn.Mysign;
                LitOrderNum.Text = "您的订单号是：" + HttpUtility.HtmlEncode(alipayorderNo);
                // Both checks must pass: ResponseTxt must be exactly "true", and sign must match
                // Mysign exactly, case included.
                if (responseTxt == "true" && sign == mysign)//验证成功
                {
                    LitResult.Text = "恭喜您，订单支付成功";
                    //订单状态为支付
                    modelShopAccounts.PayStatus = 1;
                    LitMoney.Visible = true;
                    LitMoney.Text = "本次交易金额：￥" + total_fee;
                    // Even after verification, orders and balances change only for TRADE_FINISHED
                    // or TRADE_SUCCESS. Any other status still shows the success text but writes
                    // nothing.
                    if (Request.QueryString["trade_status"] == "TRADE_FINISHED" || Request.QueryString["trade_status"] == "TRADE_SUCCESS")
                    {
                        switch (OrderType)
                        {
                            case 1: //订单支付
                                // Each branch first checks for an existing paid record, and that
                                // record is added only further down, so a repeated return for the
                                // same order skips the update. Case 3 credits Money from
                                // extra_common_param, not total_fee, to userid.
                                if (!bllShopAccounts.Exists(alipayorderNo, 1))
                                {
                                    bllShopOrders.UpdateOrderStatus(alipayorderNo, 1, 1);
                                    bllShopOrders.UpdateOrderStatus(alipayorderNo, 1, 2);
                                }
                                break;
                            case 3://账户充值
                                if (!bllShopAccounts.Exists(alipayorderNo, 1))
                                    bllUser.AddMoney(Money, userid);
                                break;
                        }
                        //添加支付记录
                        if (!bllShopAccounts.Exists(alipayorderNo, 1))
                        {
                            string UserName = string.Empty;
                            // The user is looked up by the userid carried in extra_common_param,
                            // not from the current login.
                            modelUser = bllUser.GetModel(userid);
                            if (modelUser != null)
                                UserName = modelUser.UserName;
                            modelShopAccounts.UserId = userid;
                            modelShopAccounts.UserName = UserName;
                            modelShopAccounts.OrderNum = alipayorderNo;
                            modelShopAccounts.OrderType = OrderType;
                            modelShopAccounts.PayType = 2;
                            // Price is taken from total_fee, while the account entry below uses
                            // Money. decimal.Parse throws here if total_fee is absent or not
                            // numeric.
                            modelShopAccounts.Price = decimal.Parse(total_fee);//实际在线支付金额
                            modelShopAccounts.PayBank = string.Empty;
                            modelShopAccounts.MoneyType = string.Empty;
                            modelShopAccounts.PayPlatform = modelShopPayPlatform.Name; //支付平台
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
                            //添加账户扣费记录

                            if (modelUser != null)
                                bllUserAccount.AddLoginAccount(userid, UserName, 0, modelUser.Integral, 0, modelUser.Point, Money, OrderType == 3 ? modelUser.Money : modelUser.Money + Money, 0, "在线支付", "Online", DateTime.Now);
                            // Runs for every order type that reaches this point, including
                            // top-ups.
                            bllShopOrders.UpdateKucun(alipayorderNo);
                        }
                    }
                }
                else//验证失败
                {
                    // On failure the order number line is hidden, and nothing is recorded.
                    modelShopAccounts.PayStatus = 0;
                    LitResult.Text = "很抱歉，订单支付失败";
                    LitOrderNum.Visible = false;
                }
            }
            else
            {
                // Reached when the parameter dictionary is empty; it shows the same failure
                // result.
                modelShopAccounts.PayStatus = 0;
                LitResult.Text = "很抱歉，订单支付失败";
                LitOrderNum.Visible = false;
            }
            // Links back to the site root from Param.ApplicationRootPath and to the user centre.
            LitInfo.Text = "<a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a> <span style=\"margin-left:20px;\"><a href=\"../main.aspx\">进入用户中心</a></span>";
        }
    }
    /// <summary>
    /// 获取支付宝的反馈参数
    /// </summary>
    public SortedDictionary<string, string> GetRequestGet()
    {
        // Copies every query-string name and value, including sign and extra_common_param, into a
        // SortedDictionary ordered by the default string comparer, and that sorted order is what
        // AlipayNotify receives. AllKeys holds distinct names because NameValueCollection merges
        // repeated names into one comma-joined value. A parameter without a name appears as a null
        // key, which SortedDictionary.Add rejects with an exception.
        int i = 0;
        SortedDictionary<string, string> sArray = new SortedDictionary<string, string>();
        NameValueCollection coll;
        coll = Request.QueryString;
        String[] requestItem = coll.AllKeys;
        for (i = 0; i < requestItem.Length; i++)
        {
            sArray.Add(requestItem[i], Request.QueryString[requestItem[i]]);
        }
        return sArray;
    }
}
