/*
 * Adds or edits a shop payment type for admins who hold the "PaymentType" shop permission. An Id
 * of 0 in the query string means a new record. A non-zero Id loads the existing record into the
 * form on first load. On first load the category radio list is filled with three fixed ClassId
 * values: 6 for points payment, 3 for bank transfer and 4 for other. Button1_Click copies the form
 * into the model, then either adds it and takes the new Id or updates the record with that Id.
 * SetDefault is called afterwards only when "default" was chosen.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
///修改付款方式
/// </summary>
public partial class admin_shop_SetPaymentType : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.Shop.BLL.B_ShopPaymentType bllShopPaymentType = new D.Shop.BLL.B_ShopPaymentType();
    D.Shop.Model.M_ShopPaymentType modelShopPaymentType = new D.Shop.Model.M_ShopPaymentType();

    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();

    /// <summary>
    /// Stays 0 when "Id" is missing or not an integer, and the page then works in add mode.
    /// </summary>
    int Id = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("PaymentType");

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            modelSiteUser = bllSiteUser.GetModel();
            //添加系统默认支付帐户
            ListItem itemCash = new ListItem(modelSiteUser.PointName + "支付", "6"); RadioClassId.Items.Add(itemCash);

            ListItem itemBank = new ListItem("银行汇款", "3"); RadioClassId.Items.Add(itemBank);
            ListItem itemOther = new ListItem("其他方式", "4"); RadioClassId.Items.Add(itemOther);
            if (Id != 0)
            {
                GetShow();
            }
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        modelShopPaymentType.Name = txtName.Text.Trim();
        // A radio option must be selected, because an empty SelectedValue makes int.Parse throw.
        modelShopPaymentType.ClassId = int.Parse(RadioClassId.SelectedValue);
        modelShopPaymentType.Content = txtContent.Text;
        // These lists must hold "True"/"False" values, which matches the bool.ToString output that
        // GetShow selects.
        modelShopPaymentType.IsDefault = bool.Parse(IsDefault.SelectedValue);
        modelShopPaymentType.IsDisabled = bool.Parse(IsDisabled.SelectedValue);
        modelShopPaymentType.AddTime = DateTime.Now;
        modelShopPaymentType.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new Id, which is then used both for SetDefault and in the "修改信息"
            // link.
            Id = bllShopPaymentType.Add(modelShopPaymentType);
            if (bool.Parse(IsDefault.SelectedValue)) bllShopPaymentType.SetDefault(Id);

            D.Common.Function.AdminMsg(D.Common.MessageModel.success, "<li>成功添加付款方式</li><li><a href='shop/PaymentTypeList.aspx'>返回付款方式列表</a> <a href='shop/SetPaymentType.aspx?Id=" + Id + "'>修改信息</a> <a href='shop/SetPaymentType.aspx'>继续添加</a></li>");
        }
        else
        {
            // The query-string Id is what tells Update which record to change.
            modelShopPaymentType.Id = Id;
            bllShopPaymentType.Update(modelShopPaymentType);
            if (bool.Parse(IsDefault.SelectedValue)) bllShopPaymentType.SetDefault(Id);

            D.Common.Function.AdminMsg(D.Common.MessageModel.success, "<li>成功修改付款方式</li><li><a href='shop/PaymentTypeList.aspx'>返回付款方式列表</a> <a href='shop/SetPaymentType.aspx?Id=" + Id + "'>修改信息</a> <a href='shop/SetPaymentType.aspx'>继续添加</a></li>");
        }
    }

    private void GetShow()
    {
        modelShopPaymentType = bllShopPaymentType.GetModel(Id);
        txtName.Text = modelShopPaymentType.Name;
        RadioClassId.SelectedValue = modelShopPaymentType.ClassId.ToString();
        txtContent.Text = modelShopPaymentType.Content;
        IsDefault.SelectedValue = modelShopPaymentType.IsDefault.ToString();
        IsDisabled.SelectedValue = modelShopPaymentType.IsDisabled.ToString();

        // Once a record is the default, the control is disabled, so the default flag cannot be
        // cleared from this form.
        if (modelShopPaymentType.IsDefault) IsDefault.Enabled = false;
    }
}
