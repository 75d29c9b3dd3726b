/*
 * Lets a logged-in user choose a payment platform and enter an amount, then redirects to
 * payonline.aspx with both values in the query string. On first load the radio list is filled with
 * every platform row whose IsDisabled column is 1, and rows flagged IsDefault are preselected.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Shop.BLL;
using D.Shop.Model;
using D.Common;
using D.BLL;
using D.Model;

public partial class user_shop_SelectPayPlatform : System.Web.UI.Page
{
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();
    B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
    M_ShopPayPlatform modelShopPayPlatform = new M_ShopPayPlatform();
    B_PayOnline bllPayOnline = new B_PayOnline();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();


        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            BindPayForm();
        }
    }

    private void BindPayForm()
    {
        DataTable dt = new DataTable();
        dt = bllShopPayPlatform.GetAll();
        DataView dv = new DataView(dt);
        // Only rows with IsDisabled equal to 1 become choices.
        dv.RowFilter = "IsDisabled=1";
        if (dv.Count > 0)
        {
            for (int i = 0; i < dv.Count; i++)
            {
                RadioPayPlatform.Items.Add(new ListItem(dv[i]["Name"].ToString(), dv[i]["Id"].ToString()));
                // IsDefault can read as "True" or as "1" depending on how the column is typed, so
                // both spellings count.
                if (dv[i]["IsDefault"].ToString().ToLower() == "true" || dv[i]["IsDefault"].ToString().ToLower() == "1")
                    RadioPayPlatform.Items[i].Selected = true;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists itself returns normally on a bad amount. Whether the redirect below still runs
        // depends on Function.UserMsg ending the response.
        Exists();
        // Amount and platform id are passed on as entered, e.g. Money=50&platformId=2.
        Response.Redirect("payonline.aspx?Money=" + txtMoney.Text.Trim() + "&platformId=" + RadioPayPlatform.SelectedValue);
    }

    private void Exists()
    {
        if (!Function.CheckPrice(txtMoney.Text.Trim()))
        {
            Function.UserMsg(0, "<li>请输入正确的金额</li>" + "<li>" + "<a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
