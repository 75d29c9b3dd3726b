/*
 * Adds or edits one shop bank account. The Id query value chooses the mode: 0 means a new record,
 * and any other value loads that record into the form on the first request. Saving copies every
 * form field into the model, then either adds a record, taking its new Id from Add, or updates the
 * existing one. Afterwards it marks the account as default when that option is chosen.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using D.Common;
using D.BLL;
using D.Model;

using D.Shop.BLL;
using D.Shop.Model;

public partial class admin_shop_SetBank : System.Web.UI.Page
{

    B_Admin bllAdmin = new B_Admin();
   
    /// <summary>
    /// 0 when the query value is missing or does not parse; in add mode Button1_Click replaces it
    /// with the Id that Add returns, and the message links use that Id.
    /// </summary>
    private int Id;

    B_ShopBank bllShopBank = new B_ShopBank();
    M_ShopBank modelShopBank = new M_ShopBank();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("Bank");

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {

            }
        }
        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";

            if (Id != 0) GetShow();

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // On postback the model is a fresh instance built only from the form, so every field has
        // to be rewritten here before Add or Update.
        modelShopBank.BankName = txtBankName.Text.Trim();
        modelShopBank.BankAddress = txtBankAddress.Text.Trim();
        modelShopBank.CardNumber = txtCardNumber.Text.Trim();
        modelShopBank.UserName = txtUserName.Text.Trim();
        modelShopBank.BankImage = txtBankImage.Text.Trim();
        modelShopBank.Content = txtContent.Text;
        // bool.Parse accepts only "True" or "False" in any letter case, so the list item values
        // must be those strings; GetShow writes bool.ToString() output back into the same lists.
        modelShopBank.IsDefault = bool.Parse(IsDefault.SelectedValue);
        modelShopBank.IsDisabled = bool.Parse(IsDisabled.SelectedValue);        
        // Both timestamps get the current time on every save, whether the record is being added or
        // updated.
        modelShopBank.AddTime = DateTime.Now;
        modelShopBank.UpdateTime = DateTime.Now;


        if (Id == 0)
        {
            Id = bllShopBank.Add(modelShopBank);
            // SetDefault comes after Add because it needs the Id that the insert returns.
            if (bool.Parse(IsDefault.SelectedValue)) bllShopBank.SetDefault(Id);
            Function.AdminMsg(1, "<li>成功添加银行账户</li><li><a href='shop/BankList.aspx'>返回银行账户列表</a> <a href='shop/SetBank.aspx?Id=" + Id + "'>修改银行账户</a> <a href='shop/SetBank.aspx'>继续添加</a></li>");
        }
        else
        {
            modelShopBank.Id = Id;
            bllShopBank.Update(modelShopBank);
            // Same default handling as the add branch, applied to the Id that is already known.
            if (bool.Parse(IsDefault.SelectedValue)) bllShopBank.SetDefault(Id);
            Function.AdminMsg(1, "<li>成功修改银行账户</li><li><a href='shop/BankList.aspx'>返回银行账户列表</a> <a href='shop/SetBank.aspx?Id=" + Id + "'>修改银行账户</a> <a href='shop/SetBank.aspx'>继续添加</a></li>");
        }
    }

    private void GetShow()
    {
        modelShopBank = bllShopBank.GetModel(Id);
        txtBankName.Text = modelShopBank.BankName;
        txtBankAddress.Text = modelShopBank.BankAddress;
        txtCardNumber.Text = modelShopBank.CardNumber;
        txtUserName.Text = modelShopBank.UserName;
        txtBankImage.Text = modelShopBank.BankImage;
        txtContent.Text = modelShopBank.Content;
        IsDefault.SelectedValue = modelShopBank.IsDefault.ToString();
        IsDisabled.SelectedValue = modelShopBank.IsDisabled.ToString();
        // When the account is already the default, the choice is locked, so this form cannot
        // switch it back to non-default.
        if (modelShopBank.IsDefault) IsDefault.Enabled = false;
    }
}
