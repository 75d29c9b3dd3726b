/*
 * Handles the WeChat Pay payment notification POSTed as raw XML. It checks the return and result
 * codes and the signature against the configured apikey. It then loads the order by out_trade_no
 * and requires total_fee to equal the order's TatalMoney in cents before marking the order paid.
 * After that it may pay per-level commissions to the buyer's ancestor users and message admins.
 * The SUCCESS acknowledgment is written only at the end of that path.
 */
using System;
using System.Web;
using System.Data;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.OAuth.WeiXin;


public partial class user_m_weixin_wxpaynotify_url : System.Web.UI.Page
{

    /// <summary>
    /// Folder in which CreateVerLog keeps its text log.
    /// </summary>
    private string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
    private string SeparatorChar = System.IO.Path.DirectorySeparatorChar.ToString();

    D.Shop.BLL.B_ShopOrders bllShopOrders = new D.Shop.BLL.B_ShopOrders();
    D.Shop.Model.M_ShopOrders modelShopOrders = new D.Shop.Model.M_ShopOrders();
    
    private D.BLL.B_WeiXin bllWeiXin = new D.BLL.B_WeiXin();
    private D.Model.M_WeiXin modelWeiXin = new D.Model.M_WeiXin();
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.BLL.B_UserAccount bllUserAccount = new D.BLL.B_UserAccount();

    private D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper();

    //问题1 notify_url 是以POST提交
    protected void Page_Load(object sender, EventArgs e)
    {
        modelWeiXin = bllWeiXin.GetModel();
        string retxml = "";
        // The whole body is read as UTF-8, and an empty body ends the request with no reply.
        byte[] b = Request.BinaryRead(Request.ContentLength);
        retxml = System.Text.Encoding.UTF8.GetString(b);
        if (retxml.Length == 0)
            return;

         System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
         // With no resolver, the parser does not fetch external resources referenced by the XML.
         xd.XmlResolver = null;
         xd.LoadXml(retxml);
     
         string result_code = xd.SelectSingleNode("/xml/result_code").InnerText;
         string return_code = xd.SelectSingleNode("/xml/return_code").InnerText;

         System.Collections.Generic.SortedDictionary<string, string> p = new System.Collections.Generic.SortedDictionary<string, string>(StringComparer.Ordinal);
         // Every child element, including sign, goes into an ordinal-sorted map, so the signature
         // is computed over the fields in byte order of their names.
         foreach (System.Xml.XmlNode n in xd.DocumentElement.ChildNodes) p[n.Name] = n.InnerText;
         
         if (return_code == "SUCCESS" && result_code == "SUCCESS" && p.ContainsKey("sign") && p["sign"] == D.OAuth.WeiXin.pay.Interface_WxPay.Sign(p, modelWeiXin.apikey))
         {
             string out_trade_no = xd.SelectSingleNode("/xml/out_trade_no").InnerText;
             string transaction_id = xd.SelectSingleNode("/xml/transaction_id").InnerText;
             string total_fee = xd.SelectSingleNode("/xml/total_fee").InnerText;

             modelShopOrders = bllShopOrders.GetModel(out_trade_no);
             // total_fee is in cents, so the order total is scaled by 100 and rounded. For
             // example, 12.34 gives "1234". Any mismatch or unknown order ends the request without
             // acknowledgment.
             if (modelShopOrders == null || total_fee != ((int)Math.Round(modelShopOrders.TatalMoney * 100)).ToString())
                 return;

             bllShopOrders.UpdateOrderStatus(out_trade_no, 1, 2);
      
             #region 提成操作-----------------------

             // Commission runs only when the shoptichengtime setting is 1, the income message
             // template is set and the order's FanXian is 0.
             if (modelWeiXin.shoptichengtime == 1 && modelWeiXin.shopshourutxt.Length > 0 && modelShopOrders.FanXian == 0)
             {

                 string selit = bllUser.GetParentUserId(modelShopOrders.UserId,false);//获取从属用户群ID

                 string[] fsuerids = selit.Split(new char[] { ',' });

                 string[] tifengarr = modelWeiXin.shopticheng.Split(new char[] { ',' });//比例1 ,2,3
                    
                 // The number of levels paid is the smaller of the ancestor count and the
                 // configured ratio count. With ancestors "5,9,12" and ratios "10,5", only users 5
                 // and 9 are paid, at 10% and 5%.
                 int tichengliji = fsuerids.Length;
                 if (fsuerids.Length > tifengarr.Length)//如果大于配置等级数量，则使用配置等级数量
                 {
                     tichengliji = tifengarr.Length;
                 }


                 // One timestamp is shared by every message and account record of this
                 // notification.
                 DateTime dt = DateTime.Now;

                 for (int i = 0; i < tichengliji; i++)
                 {                  
                     int ycbsyyongtfbi = int.Parse(tifengarr[i]);//该层所占的提成比例
                     // Commission is based on TatalPrice, not TatalMoney, and keeps fractions: a
                     // 199 price at 5% gives 9.95.
                     decimal ycbsyongtfyj = modelShopOrders.TatalPrice * ycbsyyongtfbi / 100;//该层所占提成价格
                     string shourumsgtest = bllShopOrders.GetWeiXinTiXingText(modelShopOrders.OrderId, ycbsyyongtfbi, this.modelWeiXin.shopshourutxt, dt.ToString());
          
                     int Fuid=int.Parse(fsuerids[i]);
                     D.Model.M_User FuserModel = bllUser.GetModel(Fuid);
                     if (FuserModel != null)
                     {
                         h.SendTextMessage(FuserModel.OpenLogin, shourumsgtest);
                         bllUser.AddMoney(ycbsyongtfyj, FuserModel.UserId);
                         // The balance logged is the Money read before AddMoney plus this
                         // commission.
                         bllUserAccount.AddLoginAccount(FuserModel.UserId,FuserModel.UserName,0,FuserModel.Integral,0.00M,FuserModel.Point,ycbsyongtfyj,(FuserModel.Money+ycbsyongtfyj),0,"下级用户【"+modelShopOrders.UserName+"】购买商品提成,订单号："+modelShopOrders.OrderNum,"TiCheng",dt);

                     }

                 }

                 // Records the payout on the order, the field that the FanXian == 0 gate above
                 // reads.
                 bllShopOrders.UpdateFanXian(modelShopOrders.OrderId);//修改返现状态


             }

             #endregion

             #region 微信管理员到账通知

             if (modelWeiXin.adminopen.Length > 0 && modelWeiXin.receivepaymessage.Length > 0)
             {
                 // adminopen is encoded, then split at each "<br>", giving one recipient per
                 // entry.
                 string[] admins = D.Common.Function.Encode(modelWeiXin.adminopen).Replace("<br>", "$").Split('$');
                 for (int i = 0; i < admins.Length; i++)
                 {
                     string messagetext = bllShopOrders.GetWeiXinTiXingText(modelShopOrders.OrderId, 0, this.modelWeiXin.receivepaymessage,"");
                     h.SendTextMessage(admins[i], messagetext);
                 }
             }

             #endregion

             // This is the acknowledgment, sent only after the signature, amount and order checks
             // pass.
             Response.Write("<xml><return_code><![CDATA[SUCCESS]]></return_code><return_msg><![CDATA[OK]]></return_msg></xml>");
         }


    }

    /// <summary>
    /// Appends a line to "1.txt" under the base directory. Once the file reaches 100 KB (102400
    /// bytes gives 100), it is first truncated to one blank line. Any I/O error is swallowed.
    /// </summary>
    private void CreateVerLog(string error)
    {
        try
        {
            string UnlockedErrFile = BaseDirectory +"1.txt";
            if (!File.Exists(UnlockedErrFile))
                File.Create(UnlockedErrFile).Close();
            else
            {
                FileInfo fi = new FileInfo(UnlockedErrFile);
                if ((fi.Length / 1024) >= 100)
                {
                    using (StreamWriter sw = System.IO.File.CreateText(UnlockedErrFile))//反正会清除掉信息
                    {
                        sw.WriteLine("");
                        sw.Close();
                    }
                }
            }

            using (StreamWriter sw = System.IO.File.AppendText(UnlockedErrFile))
            {
                sw.WriteLine(error);
                sw.Close();
            }
        }
        catch
        {
        }
    }

}
