/*
 * Reads a POSTed XML notification and checks its return_code and result_code. When both are
 * "SUCCESS", it reads the order number, transaction id and fee and takes no further action.
 * Otherwise it writes a failure text. An empty body ends the request at once.
 */
using System;
using System.Web;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.OAuth.WeiXin;
public partial class user_m_weixin_notify_url : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        string retxml = "";
        byte[] b = Request.BinaryRead(Request.ContentLength);
        retxml = System.Text.Encoding.UTF8.GetString(b);
        if (retxml.Length == 0)
            return;

         System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
         // Setting XmlResolver to null stops the parser from fetching external resources named in
         // the body.
         xd.XmlResolver = null;
         xd.LoadXml(retxml);
     
         // If either element is absent, SelectSingleNode returns null and reading InnerText
         // throws.
         string result_code = xd.SelectSingleNode("/xml/result_code").InnerText;
         string return_code = xd.SelectSingleNode("/xml/return_code").InnerText;

         
         if (return_code == "SUCCESS" && result_code == "SUCCESS")
         {
             string out_trade_no = xd.SelectSingleNode("/xml/out_trade_no").InnerText;
             string transaction_id = xd.SelectSingleNode("/xml/transaction_id").InnerText;
             string total_fee = xd.SelectSingleNode("/xml/total_fee").InnerText;


         }
         else
         { 

        //deliver notify failed, please check out the reasons: result_code| return_code 
           Response.Write("NO SUCCESS ! fail");

         }
    }
}
