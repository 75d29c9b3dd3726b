/*
 * Admin form for adding or editing one shop payment platform record. Page_Load checks the
 * PayPlatform permission and reads Id from the query string. On first load, a nonzero Id fills the
 * form through GetShow. On submit, Button1_Click runs the Exists checks and copies the form into
 * the shared model. It then adds the record when Id is 0, otherwise updates it, and calls
 * SetDefault when "default" was chosen.
 */
using System;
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

public partial class admin_shop_SetPayPlatform : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
    M_ShopPayPlatform modelShopPayPlatform = new M_ShopPayPlatform();

    /// <summary>
    /// Zero selects add mode. It stays zero when the Id query value is missing or not an integer:
    /// for ?Id=abc the parse exception is swallowed and the form acts as an add.
    /// </summary>
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("PayPlatform");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0)
                GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        modelShopPayPlatform.Name = txtName.Text.Trim();
        modelShopPayPlatform.PlatformName = RadioPlatform.SelectedItem.Text;
        modelShopPayPlatform.PlatformId = RadioPlatform.SelectedValue;
        modelShopPayPlatform.AccountsId = txtAccountsId.Text.Trim();
        modelShopPayPlatform.md5 = txtmd5.Text.Trim();
        // decimal.Parse throws on blank or non-numeric text such as "abc", and Exists does not
        // check this field.
        modelShopPayPlatform.CommissionCharge=decimal.Parse(txtCommissionCharge.Text.Trim());
        // Both radio lists need values Boolean.Parse accepts ("True"/"False", case-insensitive),
        // which match the strings GetShow writes with bool.ToString.
        modelShopPayPlatform.IsDefault = Boolean.Parse( IsDefault.SelectedValue);
        modelShopPayPlatform.IsDisabled = Boolean.Parse(IsDisabled.SelectedValue);
        // Both timestamps take the current time on either path, add or update.
        modelShopPayPlatform.AddTime = DateTime.Now;
        modelShopPayPlatform.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // The Id returned by Add replaces the zero, so SetDefault and the edit link in the
            // message point at the new record.
            Id = bllShopPayPlatform.Add(modelShopPayPlatform);
            if (Boolean.Parse(IsDefault.SelectedValue))
                bllShopPayPlatform.SetDefault(Id);
            Function.AdminMsg(D.Common.Msg.Type.Ok, "<li>成功添加支付平台</li><li><a href='shop/PayPlatformList.aspx'>返回支付平台列表</a> <a href='shop/SetPayPlatform.aspx?Id=" + Id + "'>修改支付平台</a> <a href='shop/SetPayPlatform.aspx'>继续添加支付平台</a></li>");
        }
        else
        {
            // Update targets the record named by the query-string Id read in Page_Load.
            modelShopPayPlatform.Id = Id;
            bllShopPayPlatform.Update(modelShopPayPlatform);
            if (Boolean.Parse(IsDefault.SelectedValue))
                bllShopPayPlatform.SetDefault(Id);
            Function.AdminMsg(D.Common.Msg.Type.Ok, "<li>成功修改支付平台</li><li><a href='shop/PayPlatformList.aspx'>返回支付平台列表</a> <a href='shop/SetPayPlatform.aspx?Id=" + Id + "'>修改支付平台</a> <a href='shop/SetPayPlatform.aspx'>继续添加支付平台</a></li>");
        }
    }

    private void GetShow()
    {
        modelShopPayPlatform = bllShopPayPlatform.GetModel(Id);
        txtName.Text = modelShopPayPlatform.Name;
        RadioPlatform.SelectedValue = modelShopPayPlatform.PlatformId;
        txtAccountsId.Text = modelShopPayPlatform.AccountsId;
        txtmd5.Text = modelShopPayPlatform.md5;
        txtCommissionCharge.Text = modelShopPayPlatform.CommissionCharge.ToString();
        IsDefault.SelectedValue = modelShopPayPlatform.IsDefault.ToString();
        IsDisabled.SelectedValue = modelShopPayPlatform.IsDisabled.ToString();
        // When the loaded platform is already the default, the default choice is shown but cannot
        // be switched off from this form.
        if (modelShopPayPlatform.IsDefault)
            IsDefault.Enabled = false;
    }


    #region 验证是否可以提交
    /// <summary>
    /// Checks that the name, AccountsId and MD5 key are non-blank after trimming, with one error
    /// message per empty field. The commission charge and the radio lists aren't checked here.
    /// </summary>
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(D.Common.Msg.Type.Error, "<li>请输入平台名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtAccountsId.Text.Trim().Length == 0)
        {
            Function.AdminMsg(D.Common.Msg.Type.Error, "<li>请输入商户编号</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtmd5.Text.Trim().Length == 0)
        {
            Function.AdminMsg(D.Common.Msg.Type.Error, "<li>请输入MD5密钥</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    #endregion
}
