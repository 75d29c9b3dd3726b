/*
 * Lists the shop's payment platforms in a repeater and lets an admin delete one, make one the
 * default, or flip its disabled flag. Each of these row commands is followed by a full rebind. The
 * shop-power check runs before any binding or command handling. The data-bound handler turns off
 * the Default and Disabled buttons and LinkButton2 on the default row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.Shop.BLL;
using D.Shop.Model;

public partial class admin_shop_PayPlatformList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
    M_ShopPayPlatform modelShopPayPlatform = new M_ShopPayPlatform();

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, including postbacks, so row commands pass the same check as
        // the first load.
        bllAdmin.CheckIsLoginForShopPower("PayPlatform");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            PayPlatformBind();
        }
    }

    #region 绑定列表
    private void PayPlatformBind()
    {
        RepPayPlatform.DataSource = bllShopPayPlatform.GetAll();
        RepPayPlatform.DataBind();
    }
    #endregion

    #region 按行操作
    protected void RepPayPlatform_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // The command argument must be a numeric platform id; any other text makes int.Parse
        // throw.
        int id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllShopPayPlatform.Delete(id);
                break;
            case "Default":
                bllShopPayPlatform.SetDefault(id);
                break;
            case "Disabled":
                // The toggle reads the current flag and writes its opposite; an id with no record
                // is skipped.
                modelShopPayPlatform = bllShopPayPlatform.GetModel(id);
                if (modelShopPayPlatform != null)
                {
                    if (modelShopPayPlatform.IsDisabled)
                        bllShopPayPlatform.SetDisabled(id, false);
                    else
                        bllShopPayPlatform.SetDisabled(id, true);
                }
                break;
        }
        // The list is rebound after every command so it shows the change just made.
        PayPlatformBind();
    }
    #endregion

    protected void RepPayPlatform_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows carry no data item, so only item rows are touched.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            // The column text must parse as True or False; a DBNull value becomes an empty string,
            // and Boolean.Parse throws on it.
            if (Boolean.Parse(dr["IsDefault"].ToString()))
            {
                ((LinkButton)e.Item.FindControl("Default")).Enabled = false;
                ((LinkButton)e.Item.FindControl("Disabled")).Enabled = false;
                ((LinkButton)e.Item.FindControl("LinkButton2")).Enabled = false;
            }
            else
                ((LinkButton)e.Item.FindControl("Default")).Enabled = true;

            // The toggle button's label is chosen from the row's IsDisabled value.
            if (Boolean.Parse(dr["IsDisabled"].ToString()))
                ((LinkButton)e.Item.FindControl("Disabled")).Text = "禁用";
            else
                ((LinkButton)e.Item.FindControl("Disabled")).Text = "启用";
        }
    }
}
