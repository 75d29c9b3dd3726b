/*
 * Shows all shop payment types in a repeater and lets an administrator delete one, make one the
 * default, or switch its disabled flag. Every request, postbacks included, first passes the
 * "PaymentType" shop permission check. The first load sets the skin stylesheet and binds the list.
 * Each row command changes the data and then rebinds the whole list. While rows are bound, the
 * default row has all three of its action buttons turned off.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.BLL;
using D.Model;
using D.Shop.BLL;
using D.Shop.Model;
public partial class admin_shop_PaymentTypeList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_ShopPaymentType bllShopPaymentType = new B_ShopPaymentType();
    M_ShopPaymentType modelShopPaymentType = new M_ShopPaymentType();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("PaymentType");
        // Binding happens here only on the first load, because postbacks rebind at the end of the
        // ItemCommand handler.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            PaymentTypeBind();
        }
    }
    private void PaymentTypeBind()
    {
        RepPaymentType.DataSource = bllShopPaymentType.GetAll();
        RepPaymentType.DataBind();
    }
    protected void RepPaymentType_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        // A CommandArgument that is not an integer makes int.Parse throw before any command runs.
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllShopPaymentType.Delete(Id);
                break;
            case "Default":
                bllShopPaymentType.SetDefault(Id);
                break;
            case "Disabled":
                // The flag is read and then the opposite value is written, so each click toggles
                // it; when no model is found, nothing is changed.
                modelShopPaymentType = bllShopPaymentType.GetModel(Id);
                if(modelShopPaymentType!=null)
                {
                    if(modelShopPaymentType.IsDisabled)
                    {
                        bllShopPaymentType.SetDisabled(Id,false);
                    }
                    else
                    {
                        bllShopPaymentType.SetDisabled(Id, true);
                    }
                }
                break;
        }
        // The list is rebound after every command, even one whose name matches no case, so the
        // page always shows the stored state.
        PaymentTypeBind();
    }
    /// <summary>
    /// Maps a type code to its label, for example "3" gives "银行汇款"; any code outside "1" to "4"
    /// gives an empty string.
    /// </summary>
    public string GetClass(string id)
    {
        switch (id.ToString())
        { 
            case "1":
                return "在线支付";
            case "2":
                return "余额支付";
            case "3":
                return "银行汇款";
            case "4":
                return "其他方式";
        }
        return string.Empty;
    }
    protected void RepPaymentType_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows carry a DataItem, so header, footer and separator rows are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow row= ((DataRowView)e.Item.DataItem).Row;
            // On the default row, Default, Disabled and LinkButton2 are all turned off, so that
            // row cannot be changed from this list. Other rows only re-enable Default.
            if (bool.Parse(row["IsDefault"].ToString()))
                {
                    ((LinkButton)e.Item.FindControl("Default")).Enabled = false;
                    ((LinkButton)e.Item.FindControl("Disabled")).Enabled = false;
                    ((LinkButton)e.Item.FindControl("LinkButton2")).Enabled = false;
                }
                else
                    ((LinkButton)e.Item.FindControl("Default")).Enabled = true;
                // The Disabled button's text follows IsDisabled on every row, whether or not it is
                // the default.
                if (bool.Parse(row["IsDisabled"].ToString()))
                    ((LinkButton)e.Item.FindControl("Disabled")).Text = "禁用";
                else
                    ((LinkButton)e.Item.FindControl("Disabled")).Text = "启用";
        }
    }
}
