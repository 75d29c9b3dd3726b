/*
 * Writes a JavaScript document.write statement carrying a price, so the response is run as a
 * script. Both query values are DES-decrypted first. Visitors who are not logged in get the retail
 * price as it is. A logged-in user gets a price chosen by the mode in the first comma field of
 * RealPrice, combined with the user's group.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class common_RealPrice : System.Web.UI.Page
{
    private string RealPrice = string.Empty;
    private string RetailPrice = string.Empty;
    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        //特价
        if (!string.IsNullOrEmpty(Request.QueryString["RetailPrice"]))
        {
            try
            {
                RetailPrice = Request.QueryString["RetailPrice"];
            }
            catch { }
        }
        //折扣
        if (!string.IsNullOrEmpty(Request.QueryString["RealPrice"]))
        {
            try
            {
                RealPrice = Request.QueryString["RealPrice"];
            }
            catch { }
        }
        RetailPrice = D.Common.Function.DesDecrypt(RetailPrice);
        RealPrice = D.Common.Function.DesDecrypt(RealPrice);

        //游客
        if (!bllUser.IsLogin())
        {
            Response.Write("document.write(\"" + RetailPrice + "\")");
            return;
        }
        modelUser = bllUser.GetLoginModel();
        int GroupId = modelUser.UserGroupId;

        string[] arrRealPrice = RealPrice.Split(',');
        B_UserGroup bllGroup = new B_UserGroup();
        string newPrice = string.Empty;
        switch (arrRealPrice[0].ToString())
        {
            //folatnumber
            case "1":
                // Mode 1 scales the retail price by the group's Rebate percentage: retail 80 with
                // Rebate 90 gives 80 * 90 / 100 = 72.00.
                decimal oldPrice = decimal.Parse(RetailPrice);
                string GroupPower = bllGroup.GetModel(GroupId).GroupPower;
                string folatnumber = bllGroup.GroupPower("Rebate", 0, GroupPower);
                int Rebate = int.Parse(folatnumber);
                newPrice = (oldPrice * Rebate / 100).ToString("0.00");
                break;
            //specific
            case "2":
                // Mode 2 takes the second comma field as the price, whatever the user's group.
                newPrice = arrRealPrice[1].ToString();
                break;
            //details
            case "3":
                // Mode 3 reads the third field as group=price pairs split by |. With "3=50|5=45"
                // and GroupId 5 the price is 45; with no matching group it stays 0.
                string[] arrNewPrice = arrRealPrice[2].ToString().Split('|');//根据会员分组id取折扣价
                newPrice = "0";
                for (int i = 0; i < arrNewPrice.Length; i++)
                {
                    if (GroupId.ToString() == arrNewPrice[i].Split('=')[0].ToString())
                    {
                        newPrice = arrNewPrice[i].Split('=')[1].ToString();
                        break;
                    }
                }
                break;
        }

        // Each mode's result is parsed and written with two decimals, so 45 is written as 45.00.
        Response.Write("document.write(\"" + decimal.Parse(newPrice).ToString("0.00") + "\")");
    }
}
