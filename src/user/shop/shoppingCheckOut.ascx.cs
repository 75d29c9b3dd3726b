/*
 * Runs the checkout step of a shop. It lists the cart read from cookies, lets the buyer enter a
 * consignee address through cascading province, city and area lists, and lets them pick a delivery
 * type and a payment type, with a payment platform for online payment. The amounts that make up
 * the order (goods total, delivery price, delivery offer, insured amount, online commission and
 * payable total) are held on the B_Common type and are reset on first load. Each selection handler
 * updates one of those amounts and then calls CalculationPrice to redraw the breakdown.
 * Button2_Click writes the order and its items from the same amounts, clears the cart and
 * redirects. For logged-in users the address, delivery type and payment choice are saved, and they
 * are restored on the next visit.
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
using System.IO;
using System.Text;
using D.Shop.BLL;
using B_Create = D.BLL.B_Create;
using B_Common = D.Shop.BLL.B_Common;
using D.Shop.Model;

public partial class user_shop_shoppingCheckOut : System.Web.UI.UserControl
{
  /// <summary>
  /// Instance used for cart cookie access (read and clear); the price values are read and written
  /// through the B_Common type itself, not through this instance.
  /// </summary>
  B_Common bllCommon = new B_Common();
  B_SiteShop bllSiteShop = new B_SiteShop();
  /// <summary>
  /// Replaced in Page_Load by the shop settings, which drive guest buying, picture and weight
  /// columns, the JieSuan display mode and the order number prefix.
  /// </summary>
  M_SiteShop modelSiteShop = new M_SiteShop();
  B_Dictionary bllDictionary = new B_Dictionary();
  B_ShopDeliverType bllShopDeliverType = new B_ShopDeliverType();
  M_ShopDeliverType modelShopDeliverType = new M_ShopDeliverType();
  B_ShopDistributionAddress bllShopDistributionAddress = new B_ShopDistributionAddress();
  /// <summary>
  /// Starts as an empty model on every request; Button1_Click fills and adds this instance when the
  /// user has no saved address yet.
  /// </summary>
  M_ShopDistributionAddress modelShopDistributionAddress = new M_ShopDistributionAddress();
  B_User bllUser = new B_User();
  /// <summary>
  /// Set to null in Page_Load for guests, and the handlers test for null to decide whether to save
  /// choices for the user.
  /// </summary>
  M_User modelUser = new M_User();
  B_ShopBank bllShopBank = new B_ShopBank();
  M_ShopBank modelShopBank = new M_ShopBank();
  B_ShopPaymentType bllShopPaymentType = new B_ShopPaymentType();
  M_ShopPaymentType modelShopPaymentType = new M_ShopPaymentType();
  B_ShopPayPlatform bllShopPayPlatform = new B_ShopPayPlatform();
  M_ShopPayPlatform modelShopPayPlatform = new M_ShopPayPlatform();
  B_ShopOrders bllShopOrders = new B_ShopOrders();
  /// <summary>
  /// Filled field by field in Button2_Click and passed to bllShopOrders.Add once per order.
  /// </summary>
  M_ShopOrders modelShopOrders = new M_ShopOrders();
  B_ShopOrderItem bllShopOrderItem = new B_ShopOrderItem();
  /// <summary>
  /// One instance is reused for every cart row in Button2_Click; each loop pass overwrites its
  /// fields before Add.
  /// </summary>
  M_ShopOrderItem modelShopOrderItem = new M_ShopOrderItem();
  B_Create bllCreate = new B_Create();
  B_SiteUser bllSiteUser = new B_SiteUser();
  M_SiteUser modelSiteUser = new M_SiteUser();
  B_Site bllSite = new B_Site();
  M_Site modelSite = new M_Site();

  protected void Page_Load(object sender, EventArgs e)
  {
    // The settings must load before the guest check below and before any binding, because
    // RepCart_ItemDataBound and CalculationPrice read them.
    modelSiteShop = bllSiteShop.GetModel();
    modelSiteUser = bllSiteUser.GetModel();
    modelSite = bllSite.GetModel();
    if (bllUser.IsLogin())
      modelUser = bllUser.GetLoginModel();
    else
      modelUser = null;
    // Guests may continue only when IsGuestBuy is true; otherwise they are sent to login with the
    // current URL as ReturnUrl.
    if (modelSiteShop.IsGuestBuy == false && modelUser == null)
    {
      Response.Redirect(Param.ApplicationRootPath + "/user/login.aspx?ReturnUrl=" + Function.UrlEncode(HttpContext.Current.Request.Url.ToString()));
    }
    // The amounts below are recomputed only on the first load; postbacks keep the values that
    // earlier handlers stored on B_Common.
    if (!Page.IsPostBack)
    {
      // Client-side click handler that sends the browser to the application root.
      GoShop.Attributes.Add("onclick", "window.location.href='" + Param.ApplicationRootPath + "/'");
      // The amounts are reset before any binding, so fees from an earlier checkout cannot leak
      // into the new breakdown.
      B_Common.OnlinePayPrice = 0M;
      B_Common.BaoJiaPrice = 0M;
      B_Common.YouHuiPrice = 0M;
      B_Common.YunSongPrice = 0M;
      B_Common.YingfuPrice = 0M;
      // The call order matters: BindCart sets tatalPrice, which the commission formulas need, and
      // BindArea fills DropProvince before DefaultUserDeliverType selects a saved province in it.
      BindCart();
      BindArea();
      DefaultUserDeliverType();
      CalculationPrice();
    }
  }

  /// <summary>
  /// 默认配送信息
  /// </summary>
  private void DefaultUserDeliverType()
  {
      // Fills the payment radio list from GetIsDisabled, marks the IsDefault row, then restores
      // the saved address, delivery type and payment type, or falls back to defaults for guests
      // and users without a saved address.
      DataTable dtPayment = new DataTable();
      dtPayment = bllShopPaymentType.GetIsDisabled();
      if (dtPayment.Rows.Count > 0)
      {
          for (int i = 0; i < dtPayment.Rows.Count; i++)
          {
              // Index i lines up with the row index only because the radio list starts empty on
              // first load.
              RadPaymentType.Items.Add(new ListItem(dtPayment.Rows[i]["Name"].ToString(), dtPayment.Rows[i]["Id"].ToString()));
              if (bool.Parse(dtPayment.Rows[i]["IsDefault"].ToString()) == true)
                  RadPaymentType.Items[i].Selected = true;
          }
          // With no selected item the model stays null, and the platform list is not shown.
          modelShopPaymentType = RadPaymentType.SelectedIndex >= 0 ? bllShopPaymentType.GetModel(int.Parse(RadPaymentType.SelectedValue)) : null;
          if (modelShopPaymentType != null)
              if (modelShopPaymentType.ClassId == 1)//表示是线上支付，默认则绑定在线支付平台
              {
                  // An empty style value clears the inline display:none, so the platform block
                  // becomes visible.
                  DivPaymentType.Style.Value = "";
                  RepPaymentType.DataSource = bllShopPayPlatform.GetIsDisabled();
                  RepPaymentType.DataBind();
              }
      }
      // Guests get the default delivery and payment; nothing is read from storage for them.
      if (modelUser == null)
      {
          ConsigneeTool(false, false, false, false, 1, 0);
          DefaultDeliverType();
          DefaultPaymentType();
          return;
      }
      modelShopDistributionAddress = bllShopDistributionAddress.GetModel(modelUser.UserId);
      if (modelShopDistributionAddress == null)//表示配送信息是为空的,载入默认的
      {
          ConsigneeTool(false, false, false, false, 1, 0);
          DefaultDeliverType();
          DefaultPaymentType();
          CalculationPrice();
      }
      else
      {
          // AreaValue has the form Text=Id,Text=Id,Text=Id (built in Button1_Click), so for
          // "P=11,C=1101,A=110105" the label gets "PCA" and the ids below are 11, 1101 and 110105.
          // It needs three comma parts, each with '='.
          LabelQuYu.Text = modelShopDistributionAddress.AreaValue.Split(',')[0].Split('=')[0] + modelShopDistributionAddress.AreaValue.Split(',')[1].Split('=')[0] + modelShopDistributionAddress.AreaValue.Split(',')[2].Split('=')[0];
          LabelConsignee.Text = modelShopDistributionAddress.Consignee;
          LabelEmail.Text = modelShopDistributionAddress.Email;
          LabelAddress.Text = modelShopDistributionAddress.Address;
          LabelZipcode.Text = modelShopDistributionAddress.Zipcode;
          LabelTel.Text = modelShopDistributionAddress.Tel;
          LabelTime.Text = modelShopDistributionAddress.GoodTime;

          txtConsignee.Text = modelShopDistributionAddress.Consignee;
          txtEmail.Text = modelShopDistributionAddress.Email;
          txtAddress.Text = modelShopDistributionAddress.Address;
          txtZipcode.Text = modelShopDistributionAddress.Zipcode;
          txtTel.Text = modelShopDistributionAddress.Tel;
          txtTime.Text = modelShopDistributionAddress.GoodTime;
          string Province = modelShopDistributionAddress.AreaValue.Split(',')[0].Split('=')[1];
          // Province must be selected before BindDropCity, and the city list must be filled before
          // DropCity.SelectedValue is set; the same holds for the area list.
          DropProvince.SelectedValue = Province;
          BindDropCity(int.Parse(Province));
          string City = modelShopDistributionAddress.AreaValue.Split(',')[1].Split('=')[1];
          DropCity.SelectedValue = City;
          BindDropArea(int.Parse(City));
          string Area = modelShopDistributionAddress.AreaValue.Split(',')[2].Split('=')[1];
          DropArea.SelectedValue = Area;
          // Shows the update and hide buttons and the ConsigneeInfo2 panel, and hides
          // ConsigneeInfo.
          ConsigneeTool(true, false, true, false, 0, 1);

          // Binds the delivery types that GetDelliverType returns for this province, city and
          // area.
          BindDeliverType(int.Parse(Province), int.Parse(City), int.Parse(Area));
          // A saved delivery type is reused only if it still loads and is still in the list for
          // the saved area; in every other case the default delivery type is applied.
          if (modelShopDistributionAddress.DeliverTypeId != 0)
          {
              modelShopDeliverType = bllShopDeliverType.GetModel(modelShopDistributionAddress.DeliverTypeId);
              if (modelShopDeliverType != null)
              {
                  txtDeliverTypeId.Text = modelShopDistributionAddress.DeliverTypeId.ToString();
                  DataTable dt = bllShopDeliverType.GetDelliverType(int.Parse(Province), int.Parse(City), int.Parse(Area));
                  DataView dataView = new DataView(dt);
                  // Filters the area's delivery types down to the saved id, so dataView.Count is 0
                  // when that type is not offered for this area.
                  dataView.RowFilter = "Id=" + modelShopDistributionAddress.DeliverTypeId;
                  if (dataView.Count > 0)
                  {
                      DeliverTypeTool(true, false, true, false, 0, 1);
                      ShowDeliverTypeBind(modelShopDistributionAddress.DeliverTypeId);
                  }
                  else
                  {
                      DefaultDeliverType();
                      DeliverTypeTool(true, false, true, false, 0, 1);
                  }
              }
              else
              {
                  DefaultDeliverType();
                  DeliverTypeTool(true, false, true, false, 0, 1);
              }
          }
          else
          {
              DefaultDeliverType();
              DeliverTypeTool(true, false, true, false, 0, 1);
          }
          // The payment step runs after the delivery step because the commission formula uses
          // YunSongPrice and YouHuiPrice, which ShowDeliverTypeBind has just set.
          if (modelShopDistributionAddress.PaymentTypeId != 0)//表示已经有默认的付款方式了
          {
              modelShopPaymentType = bllShopPaymentType.GetModel(modelShopDistributionAddress.PaymentTypeId);
              if (modelShopPaymentType != null)//如果付款方式不为空
              {
                  txtPaymentTypeId.Text = modelShopDistributionAddress.PaymentTypeId.ToString();
                  RadPaymentType.SelectedValue = modelShopDistributionAddress.PaymentTypeId.ToString();
                  if (modelShopPaymentType.ClassId == 1)//表示是在线支付方式?
                  {
                      modelShopPayPlatform = bllShopPayPlatform.GetModel(modelShopDistributionAddress.PayPlatformId);
                      if (modelShopPayPlatform != null)//如果支付工具不为空
                      {
                          txtPayPlatformId.Text = modelShopPayPlatform.Id.ToString();
                          if (modelShopPayPlatform.CommissionCharge != 0)
                              B_Common.OnlinePayPrice = decimal.Parse((((B_Common.tatalPrice + B_Common.YunSongPrice - B_Common.YouHuiPrice + B_Common.BaoJiaPrice) * modelShopPayPlatform.CommissionCharge) / 100).ToString("0.00"));
                          LitPaymentType.Text = modelShopPaymentType.Name + "：" + modelShopPayPlatform.Name;
                          PaymentTypeTool(true, false, true, false, 1, 0);
                      }
                      else//否则载入默认线上支付的平台
                      {
                          // When the saved platform no longer loads, the platform list is shown
                          // instead, so the user can pick one again.
                          PaymentTypeTool(false, false, false, false, 0, 1);
                          DivPaymentType.Style.Value = "";
                          PayPlatformBind(modelShopPaymentType.Id);
                      }
                  }
                  else
                  {
                      LitPaymentType.Text = modelShopPaymentType.Name;
                      PaymentTypeTool(true, false, true, false, 1, 0);
                  }
              }
              else//否则载入默认的付款方式
              {
                  DefaultPaymentType();
              }
          }
          else//否则载入默认的付款方式
          {
              DefaultPaymentType();
          }
      }
  }
  /// <summary>
  /// 绑定购物车
  /// </summary>
  private void BindCart()
  {
    // Loads the cart from cookies, binds it to RepCart and sums Subtotal into tatalPrice. An empty
    // cart redirects to the root with endResponse true, which ends the request before the other
    // bindings run.
    DataTable dtCart = bllCommon.getCartCookiesTable();
    RepCart.DataSource = dtCart;
    RepCart.DataBind();
    if(dtCart.Rows.Count>0)
    B_Common.tatalPrice = decimal.Parse(dtCart.Compute("sum(Subtotal)", "").ToString());
    else
    Response.Redirect(Param.ApplicationRootPath + "/", true);
    dtCart.Clear();
    dtCart.Dispose();
  }
  /// <summary>
  /// 绑定省市区
  /// </summary>
  private void BindArea()
  {
    // Top-level region rows come from the dictionary under modelSite.ShopAreaId; each row's Text
    // is the label and its Id is the value.
    DataTable dt = bllDictionary.GetList(modelSite.ShopAreaId);
    for (int i = 0; i < dt.Rows.Count; i++)
    {
      DropProvince.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
    }
  }
  /// <summary>
  /// 默认的配送方式,可能有默认的
  /// </summary>
  private void DefaultDeliverType()
  {
    // Applies the first row of BindDefaultData as the delivery type. The id is written to
    // txtDeliverTypeId before ShowDeliverTypeBind, because BindOnlinePrice reads that text box.
    DeliverTypeTool(false, false, false, false, 0, 1);
    DataTable dt = bllShopDeliverType.BindDefaultData();
    if (dt != null)
    {
      txtDeliverTypeId.Text = dt.Rows[0]["Id"].ToString();
      // When the insured amount is 0, the insurance choice is disabled.
      if (bllShopDeliverType.GetDeliverInsured(int.Parse(dt.Rows[0]["Id"].ToString())) == 0)
              RadIsInsured.Enabled = false;
      ShowDeliverTypeBind(int.Parse(dt.Rows[0]["Id"].ToString()));
    }
  }
  /// <summary>
  /// 默认的付款方式
  /// </summary>
  private void DefaultPaymentType()
  {
    // Applies the first row of BindDefaultData as the payment type. For an online class (ClassId
    // "1") it also applies the first default platform, sets its commission and shows
    // "type,platform" in LitPaymentType.
    PaymentTypeTool(true, false, true, false, 1, 0);
    DataTable dt = bllShopPaymentType.BindDefaultData();
    if (dt.Rows.Count > 0)
    {
      StringBuilder stbPaymentType = new StringBuilder();
      txtPaymentTypeId.Text = dt.Rows[0]["Id"].ToString();
      stbPaymentType.Append(dt.Rows[0]["Name"].ToString());
      if (dt.Rows[0]["ClassId"].ToString() == "1")//表示是线上支付方式,默认支付平台
      {
        DataTable dtPayPlat = bllShopPayPlatform.BindDefaultData();
        if (dtPayPlat.Rows.Count > 0)
        {
          txtPayPlatformId.Text = dtPayPlat.Rows[0]["Id"].ToString();
          stbPaymentType.Append("," + dtPayPlat.Rows[0]["Name"].ToString());
          // Same percentage formula as elsewhere, with CommissionCharge read as text from the
          // platform row.
          B_Common.OnlinePayPrice = decimal.Parse((((B_Common.tatalPrice + B_Common.YunSongPrice - B_Common.YouHuiPrice + B_Common.BaoJiaPrice) * decimal.Parse(dtPayPlat.Rows[0]["CommissionCharge"].ToString())) / 100).ToString("0.00"));
        }
      }
      LitPaymentType.Text = stbPaymentType.ToString();
    }
  }
  /// <summary>
  /// 循环第一次绑定head
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  protected void RepCart_ItemDataBound(object sender, RepeaterItemEventArgs e)
  {
    // Header cells and row cells are written into Literals, so the optional picture, weight and
    // JieSuan columns in each row line up with the header.
    if (e.Item.ItemType == ListItemType.Header)
    {
      // The header cell width is PictureWidth + 20, which leaves room for the padded table that
      // each row draws around its image.
      if (modelSiteShop.IsPicture)
        (e.Item.FindControl("lit_head") as Literal).Text = "<td width=\"" + (modelSiteShop.PictureWidth + 20) + "\" align=\"center\"><b>商品图片</b></td>";
      
      if (modelSiteShop.IsWeight && e.Item.ItemType == ListItemType.Header)//表示购物车显示重量
        (e.Item.FindControl("LitHeadWeight") as Literal).Text = "<td align=\"center\" width=\"80\"><b>重量Kg</b></td>";
      // For JieSuan 3 the header uses the site's PointName; for any value other than 1 to 3 no
      // price header is written.
      switch (modelSiteShop.JieSuan)
      {
        case 1:
          (e.Item.FindControl("LitHeadJieSuan") as Literal).Text = "<td align=\"center\" width=\"80\"><b>会员价</b></td>";
          break;
        case 2:
          (e.Item.FindControl("LitHeadJieSuan") as Literal).Text = "<td align=\"center\" width=\"80\"><b>消费积分</b></td>";
          break;
        case 3:
          (e.Item.FindControl("LitHeadJieSuan") as Literal).Text = "<td align=\"center\" width=\"80\"><b>消费" + modelSiteUser.PointName + "</b></td>";
          break;
        default:
          break;
      }
    }
    if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
    {
      DataRow dr = (e.Item.DataItem as DataRowView).Row;
      if (modelSiteShop.IsPicture)
      {
        string Picture = dr["Picture"].ToString();
        // A missing picture file is replaced by the shared noimage.gif, so FromFile below always
        // opens a file that exists.
        if (!File.Exists(Server.MapPath(Picture)))
          Picture = Param.ApplicationRootPath + "/images/noimage.gif";
        // The image is opened only to read its size; NewSize scales that size to the configured
        // box, and Dispose releases the file handle straight away.
        System.Drawing.Image image = System.Drawing.Image.FromFile(Server.MapPath(Picture));
        System.Drawing.Size picinfo = new System.Drawing.Size();
        picinfo = B_UpLoadPic.NewSize(modelSiteShop.PictureWidth, modelSiteShop.PictureHeight, image.Width, image.Height);
        image.Dispose();
        Literal litItem = (e.Item.FindControl("lit_item") as Literal);
        litItem.Text = "<td><table cellpadding=\"4\" cellspacing=\"1\" bgcolor=\"#cccccc\" width=\"" + (modelSiteShop.PictureWidth + 8) + "\" height=\"" + (modelSiteShop.PictureHeight + 8) + "\" align=\"center\"><tr><td align=\"center\" bgcolor=\"#ffffff\"><a href=\"" + Picture + "\" target=\"_blank\"><img src=\"" + Picture + "\" width=\"" + picinfo.Width + "\" height=\"" + picinfo.Height + "\" border=\"0\"></a></td></tr></table></td>";
      }
      if (modelSiteShop.IsWeight)//表示购物车显示重量
        (e.Item.FindControl("LitItemWeight") as Literal).Text = "<td align=\"center\">" + dr["Weight"].ToString() + "</td>";
      // Mode 1 adds the currency sign to the price and the subtotal; modes 2 and 3 show the bare
      // numbers.
      switch (modelSiteShop.JieSuan)
      {
        case 1:
          (e.Item.FindControl("LitItemJieSuan") as Literal).Text = "<td align=\"center\">￥" + dr["RealPrice"].ToString() + "</td>";
          (e.Item.FindControl("LitItemXiaoJi") as Literal).Text = "￥" + dr["Subtotal"].ToString();
          break;
        case 2:
          (e.Item.FindControl("LitItemJieSuan") as Literal).Text = "<td align=\"center\">" + dr["RealPrice"].ToString() + "</td>";
          (e.Item.FindControl("LitItemXiaoJi") as Literal).Text = dr["Subtotal"].ToString();
          break;
        case 3:
          (e.Item.FindControl("LitItemJieSuan") as Literal).Text = "<td align=\"center\">" + dr["RealPrice"].ToString() + "</td>";
          (e.Item.FindControl("LitItemXiaoJi") as Literal).Text = dr["Subtotal"].ToString();
          break;
        default:
          break;
      }
    }
  }
  /// <summary>
  /// 编辑收货人信息,并更新用户的收货人信息
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  protected void Button1_Click(object sender, EventArgs e)
  {
    // Copies the consignee fields to the display labels, saves the address for a logged-in user,
    // shows the chosen region and rebinds the delivery types for it.
    ConsigneeExists();
    ConsigneeTool(true, false, true, false, 0, 1);
    LabelConsignee.Text = txtConsignee.Text.Trim();
    LabelEmail.Text = txtEmail.Text.Trim();
    LabelAddress.Text = txtAddress.Text.Trim();
    LabelTel.Text = txtTel.Text;
    LabelTime.Text = txtTime.Text;
    LabelZipcode.Text = txtZipcode.Text;
    if (modelUser != null)
    {
      // When an address is already stored it is loaded first, so Update keeps its saved delivery
      // type, payment type and platform ids.
      M_ShopDistributionAddress savedAddress = bllShopDistributionAddress.GetModel(modelUser.UserId);
      if (savedAddress != null)
        modelShopDistributionAddress = savedAddress;
      // Stored as Text=Id pairs for province, city and area; DefaultUserDeliverType parses this
      // same layout back.
      modelShopDistributionAddress.AreaValue = DropProvince.SelectedItem.Text + "=" + DropProvince.SelectedValue + "," + DropCity.SelectedItem.Text + "=" + DropCity.SelectedValue + "," + DropArea.SelectedItem.Text + "=" + DropArea.SelectedValue;
      modelShopDistributionAddress.Consignee = txtConsignee.Text.Trim();
      modelShopDistributionAddress.Email = txtEmail.Text.Trim();
      modelShopDistributionAddress.Address = txtAddress.Text.Trim();
      modelShopDistributionAddress.Tel = txtTel.Text.Trim();
      modelShopDistributionAddress.Zipcode = txtZipcode.Text.Trim();
      modelShopDistributionAddress.GoodTime = txtTime.Text.Trim();
      modelShopDistributionAddress.AddTime = DateTime.Now;
      modelShopDistributionAddress.UpdateTime = DateTime.Now;
      modelShopDistributionAddress.UserId = modelUser.UserId;
      modelShopDistributionAddress.UserName = modelUser.UserName;
      if (bllShopDistributionAddress.Exists(modelUser.UserId))
        bllShopDistributionAddress.Update(modelShopDistributionAddress);
      else
      {
        // A new address starts with no delivery or payment choice; 0 makes DefaultUserDeliverType
        // fall back to the defaults.
        modelShopDistributionAddress.DeliverTypeId = 0;
        modelShopDistributionAddress.PaymentTypeId = 0;
        modelShopDistributionAddress.PayPlatformId = 0;
        bllShopDistributionAddress.Add(modelShopDistributionAddress);
      }
    }
    StringBuilder stbArea = new StringBuilder();
    // "0" is the value of the placeholder item, so unselected levels are left out of the region
    // label.
    if (DropProvince.SelectedValue != "0")
      stbArea.Append(DropProvince.SelectedItem.Text);
    if (DropCity.SelectedValue != "0")
      stbArea.Append(DropCity.SelectedItem.Text);
    if (DropArea.SelectedValue != "0")
      stbArea.Append(DropArea.SelectedItem.Text);
    LabelQuYu.Text = stbArea.ToString();
    DeliverTypeTool(true, false, true, false, 0, 1);
    // int.Parse on the placeholder "0" gives 0, which is passed through to GetDelliverType
    // unchanged.
    BindDeliverType(int.Parse(DropProvince.SelectedValue), int.Parse(DropCity.SelectedValue), int.Parse(DropArea.SelectedValue));
  }
  /// <summary>
  /// Exposes the consignee text box for code that hosts this control.
  /// </summary>
  public string Consignee
  {
    get { return txtConsignee.Text; }
    set { txtConsignee.Text = value; }
  }
  public string Email
  {
    get { return txtEmail.Text; }
    set { txtEmail.Text = value; }
  }
  /// <summary>
  /// Shows ConsigneeInfo and hides ConsigneeInfo2; only the cancel button stays visible.
  /// </summary>
  protected void UpdateConsignee_Click(object sender, EventArgs e)
  {
    ConsigneeInfo.Style.Value = "";
    ConsigneeInfo2.Style.Value = "display:none";
    UpdateConsignee.Visible = false;
    CannelConsignee.Visible = true;
    ShowConsignee.Visible = false;
    HideConsignee.Visible = false;
  }
  /// <summary>
  /// Goes back to ConsigneeInfo2 with the update and hide buttons.
  /// </summary>
  protected void CannelConsignee_Click(object sender, EventArgs e)
  {
    ConsigneeInfo.Style.Value = "display:none";
    ConsigneeInfo2.Style.Value = "";
    UpdateConsignee.Visible = true;
    CannelConsignee.Visible = false;
    ShowConsignee.Visible = false;
    HideConsignee.Visible = true;
  }
  /// <summary>
  /// Hides both consignee panels and leaves only the show button.
  /// </summary>
  protected void HideConsignee_Click(object sender, EventArgs e)
  {
    ConsigneeInfo.Style.Value = "display:none";
    ConsigneeInfo2.Style.Value = "display:none";
    ShowConsignee.Visible = true;
    HideConsignee.Visible = false;
    UpdateConsignee.Visible = false;
    CannelConsignee.Visible = false;
  }
  protected void ShowConsignee_Click(object sender, EventArgs e)
  {
    ConsigneeInfo.Style.Value = "display:none";
    ConsigneeInfo2.Style.Value = "";
    ShowConsignee.Visible = false;
    HideConsignee.Visible = true;
    UpdateConsignee.Visible = true;
    CannelConsignee.Visible = false;
  }

  /// <summary>
  /// Choosing the placeholder "0" leaves the city and area lists as they are.
  /// </summary>
  protected void DropProvince_SelectedIndexChanged(object sender, EventArgs e)
  {
    string ProvinceId = DropProvince.SelectedValue;
    if (ProvinceId != "0")
      BindDropCity(int.Parse(ProvinceId));
  }

  /// <summary>
  /// Refills the city list under the province and also clears the area list, so no area from
  /// another city stays selectable. Both lists get a "0" placeholder first; an id of 0 changes
  /// nothing.
  /// </summary>
  private void BindDropCity(int ProvinceId)
  {
    if (ProvinceId != 0)
    {
      DropCity.Items.Clear();
      DropCity.Items.Add(new ListItem("请选择", "0"));
      DropArea.Items.Clear();
      DropArea.Items.Add(new ListItem("请选择", "0"));
      DataTable dt = bllDictionary.GetList(ProvinceId);
      for (int i = 0; i < dt.Rows.Count; i++)
      {
        DropCity.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
      }
    }
  }

  protected void DropCity_SelectedIndexChanged(object sender, EventArgs e)
  {
    string CityId = DropCity.SelectedValue;
    if (CityId != "0")
      BindDropArea(int.Parse(CityId));
  }
  /// <summary>
  /// Refills the area list with children of the city and puts the "0" placeholder first; an id of 0
  /// changes nothing.
  /// </summary>
  private void BindDropArea(int CityId)
  {
    if (CityId != 0)
    {
      DropArea.Items.Clear();
      DropArea.Items.Add(new ListItem("请选择", "0"));
      DataTable dt = bllDictionary.GetList(CityId);
      for (int i = 0; i < dt.Rows.Count; i++)
      {
        DropArea.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
      }
    }
  }
  /// <summary>
  /// 配送方式
  /// </summary>
  /// <param name="ProvinceId"></param>
  /// <param name="CityId"></param>
  /// <param name="AreaId"></param>
  private void BindDeliverType(int ProvinceId, int CityId, int AreaId)
  {
    // The repeater rows carry a select command whose argument is the delivery type id, as
    // RepDeliverType_ItemCommand parses it.
    DataTable dt = bllShopDeliverType.GetDelliverType(ProvinceId, CityId, AreaId);
    RepDeliverType.DataSource = dt;
    RepDeliverType.DataBind();
  }
  protected void RepDeliverType_ItemCommand(object sender, RepeaterCommandEventArgs e)
  {
    // CommandArgument must be an integer delivery type id, or int.Parse throws.
    int Id = int.Parse(e.CommandArgument.ToString());
    switch (e.CommandName.ToLower())
    {
      case "select":
        if (modelUser != null)
          bllShopDistributionAddress.UpdateDeliverType(modelUser.UserId, Id, DateTime.Now);
        // txtDeliverTypeId carries the choice across postbacks; BindOnlinePrice and Button2_Click
        // read it back.
        txtDeliverTypeId.Text = Id.ToString();
        DeliverTypeTool(true, false, true, false, 0, 1);
        ShowDeliverTypeBind(Id);
        CalculationPrice();
        break;
    }
  }
  protected void RepPaymentType_ItemCommand(object sender, RepeaterCommandEventArgs e)
  {
    // The argument is the platform id, and the payment type is taken from the radio list, so both
    // ids are saved together.
    int PayPlatformid = int.Parse(e.CommandArgument.ToString());
    int PaymentTypeId = int.Parse(RadPaymentType.SelectedValue);
    switch (e.CommandName.ToLower())
    {
      case "select":
        if (modelUser != null)
          bllShopDistributionAddress.UpdatePaymentType(modelUser.UserId, PaymentTypeId, PayPlatformid, DateTime.Now);
        PaymentTypeTool(true, false, true, false, 1, 0);
        modelShopPayPlatform = bllShopPayPlatform.GetModel(PayPlatformid);
        txtPaymentTypeId.Text = PaymentTypeId.ToString();
        txtPayPlatformId.Text = PayPlatformid.ToString();
        // A commission of 0 clears the fee, so a cheaper platform does not keep the charge of an
        // earlier one.
        if (modelShopPayPlatform.CommissionCharge != 0)
          B_Common.OnlinePayPrice = decimal.Parse((((B_Common.tatalPrice + B_Common.YunSongPrice - B_Common.YouHuiPrice + B_Common.BaoJiaPrice) * modelShopPayPlatform.CommissionCharge) / 100).ToString("0.00"));
        else
          B_Common.OnlinePayPrice = 0;
        LitPaymentType.Text = RadPaymentType.SelectedItem.Text + "：" + modelShopPayPlatform.Name;
        CalculationPrice();
        break;
    }
  }
  /// <summary>
  /// 绑定配送方式的信息
  /// </summary>
  /// <param name="Id"></param>
  private void ShowDeliverTypeBind(int Id)
  {
    // Sets the delivery price and offer from the delivery type and updates the insurance option.
    // It then calls BindOnlinePrice, which recomputes the insured amount and commission and
    // redraws the totals, so every fee that depends on delivery stays in step.
    M_ShopDeliverType deliverType = new M_ShopDeliverType();
    deliverType = bllShopDeliverType.GetModel(Id);
    if (deliverType != null)
    {
      B_Common.YunSongPrice = bllShopDeliverType.GetDeliverPrice(Id);
      B_Common.YouHuiPrice = bllShopDeliverType.GetDeliverOffers(Id);
      decimal DeliverInsured = bllShopDeliverType.GetDeliverInsured(Id);
      // A type with no insured amount disables the insurance choice; otherwise the amount applies
      // only when "1" is selected.
      if (DeliverInsured == 0)
        RadIsInsured.Enabled = false;
      else
      {
        RadIsInsured.Enabled = true;
        if (RadIsInsured.SelectedValue == "1")
          B_Common.BaoJiaPrice = bllShopDeliverType.GetDeliverInsured(Id);
      }
      BindOnlinePrice();
      LitDeliverType.Text = "<td>" + deliverType.Name + "</td><td>" + deliverType.Content + "</td><td>￥" + bllShopDeliverType.GetDeliverPrice(Id) + "</td><td>￥" + bllShopDeliverType.GetDeliverOffers(Id) + "</td><td>￥" + bllShopDeliverType.GetDeliverInsured(Id) + "</td>";
    }
  }
  protected void UpdateDeliverType_Click(object sender, EventArgs e)
  {
    // Shows the cancel button and the DeliverTypeInfo panel, and hides DeliverTypeInfo2.
    DeliverTypeTool(false, true, false, false, 1, 0);
  }
  protected void CannelDeliverType_Click(object sender, EventArgs e)
  {
    DeliverTypeTool(true, false, true, false, 0, 1);
  }
  protected void HideDeliverType_Click(object sender, EventArgs e)
  {
    // Hides both delivery panels; only the show button is left visible.
    DeliverTypeTool(false, false, false, true, 0, 0);
  }
  protected void ShowDeliverType_Click(object sender, EventArgs e)
  {
    DeliverTypeTool(true, false, true, false, 0, 1);
  }

  protected void RadPaymentType_SelectedIndexChanged(object sender, EventArgs e)
  {
    // The selected value must be an integer payment type id.
    int PaymentId = int.Parse(RadPaymentType.SelectedValue);
    PayPlatformBind(PaymentId);
  }
  /// <summary>
  /// For an online payment class, only the platform list is shown; the choice is finished in
  /// RepPaymentType_ItemCommand. Any other class is applied at once: platform id 0, no commission,
  /// the summary panel shown, the choice saved and the totals redrawn.
  /// </summary>
  private void PayPlatformBind(int Id)
  {
    M_ShopPaymentType paymentType = new M_ShopPaymentType();
    paymentType = bllShopPaymentType.GetModel(Id);
    if (paymentType != null)
    {
      if (paymentType.ClassId == 1)//表示是线上支付方式，需要显示支付平台
      {
        DivPaymentType.Style.Value = "";
        RepPaymentType.DataSource = bllShopPayPlatform.GetIsDisabled();
        RepPaymentType.DataBind();
      }
      else
      {
        txtPaymentTypeId.Text = RadPaymentType.SelectedValue;
        // "0" keeps txtPayPlatformId parseable, which BindOnlinePrice and Button2_Click need.
        txtPayPlatformId.Text = "0";
        B_Common.OnlinePayPrice = 0;
        LitPaymentType.Text = paymentType.Name;
        UpdatePaymentType.Visible = true;
        CannelPaymentType.Visible = false;
        HidePaymentType.Visible = true;
        ShowPaymentType.Visible = false;
        PaymentTypeInfo.Style.Value = "";
        PaymentTypeInfo2.Style.Value = "display:none";
        DivPaymentType.Style.Value = "display:none";
        if (modelUser != null)
          bllShopDistributionAddress.UpdatePaymentType(modelUser.UserId, paymentType.Id, 0, DateTime.Now);
        CalculationPrice();
      }
    }
  }
  protected void UpdatePaymentType_Click(object sender, EventArgs e)
  {
    // Opens the payment editor and shows the platform list only when the selected type is an
    // online class.
    PaymentTypeTool(false, true, false, false, 0, 1);
    int PaymentId = int.Parse(RadPaymentType.SelectedValue);
    M_ShopPaymentType paymentType = new M_ShopPaymentType();
    paymentType = bllShopPaymentType.GetModel(PaymentId);
    if (paymentType.ClassId == 1)//表示是线上支付方式，需要显示支付平台
    {
      DivPaymentType.Style.Value = "";
      RepPaymentType.DataSource = bllShopPayPlatform.GetIsDisabled();
      RepPaymentType.DataBind();
    }
    else
      DivPaymentType.Style.Value = "display:none";
  }
  protected void CannelPaymentType_Click(object sender, EventArgs e)
  {
    PaymentTypeTool(true, false, true, false, 1, 0);
  }
  protected void HidePaymentType_Click(object sender, EventArgs e)
  {
    // Hides both payment panels; only the show button is left visible.
    PaymentTypeTool(false, false, false, true, 0, 0);
  }
  protected void ShowPaymentType_Click(object sender, EventArgs e)
  {
    PaymentTypeTool(true, false, true, false, 1, 0);
  }
  /// <summary>
  /// 计算价格
  /// </summary>
  private void CalculationPrice()
  {
    // Payable total = goods + delivery − offer + insured + commission; each non-zero part is added
    // to the text. For example, 200 + 10 − 5 + 0 + 4.10 = 209.10.
    B_Common.YingfuPrice = 0;
    StringBuilder stbTatalPrice = new StringBuilder();
    // The goods label depends on JieSuan; for a value other than 1 to 3 the breakdown starts
    // without it, but the amount is still added.
    switch (modelSiteShop.JieSuan)
    {
      case 1:
        stbTatalPrice.Append("商品总价：<b><font color=\"#ff6600\">￥" + B_Common.tatalPrice.ToString() + "</font></b>");
        break;
      case 2:
        stbTatalPrice.Append("商品总积分：<b><font color=\"#ff6600\">" + B_Common.tatalPrice.ToString() + "</font></b>");
        break;
      case 3:
        stbTatalPrice.Append("商品总" + modelSiteUser.PointName + "：<b><font color=\"#ff6600\">" + B_Common.tatalPrice.ToString() + "</font></b>");
        break;
    }
    B_Common.YingfuPrice += B_Common.tatalPrice;
    
    if (B_Common.YunSongPrice != 0)
    {
      B_Common.YingfuPrice += B_Common.YunSongPrice;
      stbTatalPrice.Append(" <b>+</b> 配送费用：<b><font color=\"#ff6600\">￥" + B_Common.YunSongPrice.ToString() + "</font></b>");
    }
    if (B_Common.YouHuiPrice != 0)
    {
      B_Common.YingfuPrice -= B_Common.YouHuiPrice;
      stbTatalPrice.Append(" <b>-</b> 优惠运费：<b><font color=\"green\">￥" + B_Common.YouHuiPrice.ToString() + "</font></b>");
    }
    if (B_Common.BaoJiaPrice != 0)
    {
      B_Common.YingfuPrice += B_Common.BaoJiaPrice;
      stbTatalPrice.Append(" <b>+</b> 保价费用：<b><font color=\"#ff6600\">￥" + B_Common.BaoJiaPrice.ToString() + "</font></b>");
    }
    if (B_Common.OnlinePayPrice != 0)
    {
      B_Common.YingfuPrice += B_Common.OnlinePayPrice;
      stbTatalPrice.Append(" <b>+</b> 在线支付手续费：<b><font color=\"#ff6600\">￥" + B_Common.OnlinePayPrice.ToString() + "</font></b>");
    }
    LitCalculationPrice.Text = stbTatalPrice.ToString();
    // For a JieSuan outside 1 to 3, LitTotalPrice keeps whatever text it had before.
    switch (modelSiteShop.JieSuan)
    {
      case 1:
        LitTotalPrice.Text = "实际应付金额：<span class=\"totalText\">￥" + B_Common.YingfuPrice.ToString() + "</span>";
        break;
      case 2:
        LitTotalPrice.Text = "实际应付积分：<span class=\"totalText\">" + B_Common.YingfuPrice.ToString() + "</span>";
        break;
      case 3:
        LitTotalPrice.Text = "实际应付" + modelSiteUser.PointName + "：<span class=\"totalText\">" + B_Common.YingfuPrice.ToString() + "</span>";
        break;
      default:
        break;
    }
  }
  /// <summary>
  /// 收货人工具栏按钮
  /// </summary>
  /// <param name="Update"></param>
  /// <param name="Cannel"></param>
  /// <param name="Hide"></param>
  /// <param name="Show"></param>
  private void ConsigneeTool(bool Update, bool Cannel, bool Hide, bool Show, int Info, int Info2)
  {
    // Button flags set Visible directly; Info and Info2 show a panel only when they equal 1, and
    // any other value hides it. For example, (true,false,true,false,0,1) shows the update and hide
    // buttons and ConsigneeInfo2.
    UpdateConsignee.Visible = Update;
    CannelConsignee.Visible = Cannel;
    HideConsignee.Visible = Hide;
    ShowConsignee.Visible = Show;
    if (Info == 1)
      ConsigneeInfo.Style.Value = "";
    else
      ConsigneeInfo.Style.Value = "display:none";
    if (Info2 == 1)
      ConsigneeInfo2.Style.Value = "";
    else
      ConsigneeInfo2.Style.Value = "display:none";
  }
  /// <summary>
  /// 配送方式按钮
  /// </summary>
  /// <param name="Update"></param>
  /// <param name="Cannel"></param>
  /// <param name="Hide"></param>
  /// <param name="Show"></param>
  private void DeliverTypeTool(bool Update, bool Cannel, bool Hide, bool Show, int Info, int Info2)
  {
    // Same scheme as ConsigneeTool, applied to the delivery buttons and to DeliverTypeInfo and
    // DeliverTypeInfo2.
    UpdateDeliverType.Visible = Update;
    CannelDeliverType.Visible = Cannel;
    HideDeliverType.Visible = Hide;
    ShowDeliverType.Visible = Show;
    if (Info == 1)
      DeliverTypeInfo.Style.Value = "";
    else
      DeliverTypeInfo.Style.Value = "display:none";
    if (Info2 == 1)
      DeliverTypeInfo2.Style.Value = "";
    else
      DeliverTypeInfo2.Style.Value = "display:none";
  }
  /// <summary>
  /// 付款方式工具按钮
  /// </summary>
  /// <param name="Update"></param>
  /// <param name="Cannel"></param>
  /// <param name="Hide"></param>
  /// <param name="Show"></param>
  private void PaymentTypeTool(bool Update, bool Cannel, bool Hide, bool Show, int Info, int Info2)
  {
    // Same scheme as ConsigneeTool, applied to the payment buttons and to PaymentTypeInfo and
    // PaymentTypeInfo2.
    UpdatePaymentType.Visible = Update;
    CannelPaymentType.Visible = Cannel;
    HidePaymentType.Visible = Hide;
    ShowPaymentType.Visible = Show;
    if (Info == 1)
      PaymentTypeInfo.Style.Value = "";
    else
      PaymentTypeInfo.Style.Value = "display:none";
    if (Info2 == 1)
      PaymentTypeInfo2.Style.Value = "";
    else
      PaymentTypeInfo2.Style.Value = "display:none";
  }
  private void ConsigneeExists()
  {
  }
  /// <summary>
  /// 是否保价
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  protected void RadIsInsured_SelectedIndexChanged(object sender, EventArgs e)
  {
    // Toggling insurance changes the insured amount, and the commission depends on it, so both are
    // recomputed.
    BindOnlinePrice();
  }
  /// <summary>
  /// 计算线上支付的手续费
  /// </summary>
  private void BindOnlinePrice()
  {
    // Needs integer text in txtDeliverTypeId (when insured), txtPaymentTypeId and
    // txtPayPlatformId. The insured amount is set before the commission because the commission
    // formula includes it.
    string IsInsured = RadIsInsured.SelectedValue;
    if (IsInsured == "1")
    {
      int DeliverId = int.Parse(txtDeliverTypeId.Text);
      B_Common.BaoJiaPrice = bllShopDeliverType.GetDeliverInsured(DeliverId);
    }
    else
      B_Common.BaoJiaPrice = 0;
    // A non-online payment type sets the commission to 0 before the totals are redrawn.
    int PaymentTypeId = int.Parse(txtPaymentTypeId.Text);
    int PayTypeId = int.Parse(txtPayPlatformId.Text);
    modelShopPaymentType = bllShopPaymentType.GetModel(PaymentTypeId);
    if (modelShopPaymentType != null)
      if (modelShopPaymentType.ClassId == 1)
      {
        modelShopPayPlatform = bllShopPayPlatform.GetModel(PayTypeId);
        if (modelShopPayPlatform != null)
          if (modelShopPayPlatform.CommissionCharge != 0)
            B_Common.OnlinePayPrice = decimal.Parse((((B_Common.tatalPrice + B_Common.YunSongPrice - B_Common.YouHuiPrice + B_Common.BaoJiaPrice) * modelShopPayPlatform.CommissionCharge) / 100).ToString("0.00"));
      }
      else
        B_Common.OnlinePayPrice = 0;
    CalculationPrice();
  }
  protected void Button2_Click(object sender, EventArgs e)
  {  
    // Guests are recorded with UserId 0 and an empty name. The order number is the shop prefix
    // plus Function.GetFileName().
    try
    {
      int UserId = 0;
      string UserName = string.Empty;
      if (modelUser != null)
      {
        UserId = modelUser.UserId;
        UserName = modelUser.UserName;
      }
      string OrderNum = modelSiteShop.OrderPrefixNum + Function.GetFileName();
      modelShopOrders.UserId = UserId;
      modelShopOrders.UserName = UserName;
      modelShopOrders.OrderNum = OrderNum;
      modelShopOrders.AreaValue = DropProvince.SelectedItem.Text + "=" + DropProvince.SelectedValue + "," + DropCity.SelectedItem.Text + "=" + DropCity.SelectedValue + "," + DropArea.SelectedItem.Text + "=" + DropArea.SelectedValue;
      modelShopOrders.Consignee = txtConsignee.Text;
      modelShopOrders.Address = txtAddress.Text.Trim();
      modelShopOrders.Tel = txtTel.Text.Trim();
      modelShopOrders.Email = txtEmail.Text.Trim();
      modelShopOrders.Zipcode = txtZipcode.Text.Trim();
      modelShopOrders.DeliverTime = txtTime.Text.Trim();
      // The ids come from the hidden text boxes, and the amounts come from the values that
      // CalculationPrice and the selection handlers last stored on B_Common.
      modelShopOrders.DeliverTypeId = int.Parse(txtDeliverTypeId.Text);
      modelShopOrders.PaymentTypeId = int.Parse(txtPaymentTypeId.Text);
      modelShopOrders.PayPlatformId = int.Parse(txtPayPlatformId.Text);
      modelShopOrders.OutTreatment = RadOutTreatment.SelectedValue;
      modelShopOrders.TatalMoney = B_Common.YingfuPrice;
      modelShopOrders.TatalPrice = B_Common.tatalPrice;
      modelShopOrders.DeliverPrice = B_Common.YunSongPrice;
      modelShopOrders.DeliverOffersPrice = B_Common.YouHuiPrice;
      modelShopOrders.DeliverInsuredPrice = B_Common.BaoJiaPrice;
      modelShopOrders.OnlinePayPrice = B_Common.OnlinePayPrice;
      modelShopOrders.Content = txtContent.Text;
      modelShopOrders.Status = 0;
      modelShopOrders.DeliverStatus = 0;
      modelShopOrders.AddTime = DateTime.Now;
      modelShopOrders.DeliverNumber = string.Empty;
      // The id returned by Add links each order item to this order.
      int OrderId = bllShopOrders.Add(modelShopOrders);
      // The cart is read again from cookies, so the items match what the buyer holds at submit
      // time.
      DataTable dtCart = bllCommon.getCartCookiesTable();
      if (dtCart.Rows.Count > 0)
      {
        modelShopOrderItem.OrderId = OrderId;
        for (int i = 0; i < dtCart.Rows.Count; i++)
        {
          modelShopOrderItem.ModelId = int.Parse(dtCart.Rows[i]["ModelId"].ToString());
          modelShopOrderItem.ColId = int.Parse(dtCart.Rows[i]["ColId"].ToString());
          modelShopOrderItem.InfoId = int.Parse(dtCart.Rows[i]["Id"].ToString());
          modelShopOrderItem.Name = dtCart.Rows[i]["Name"].ToString();
          modelShopOrderItem.Picture = dtCart.Rows[i]["Picture"].ToString();
          modelShopOrderItem.Unit = dtCart.Rows[i]["Unit"].ToString();
          modelShopOrderItem.Weight = dtCart.Rows[i]["Weight"].ToString();
          modelShopOrderItem.MarketPrice = decimal.Parse(dtCart.Rows[i]["MarketPrice"].ToString());
          modelShopOrderItem.RealPrice = decimal.Parse(dtCart.Rows[i]["RealPrice"].ToString());
          modelShopOrderItem.Number = int.Parse(dtCart.Rows[i]["Number"].ToString());
          modelShopOrderItem.Subtotal = decimal.Parse(dtCart.Rows[i]["Subtotal"].ToString());
          bllShopOrderItem.Add(modelShopOrderItem);
        }
      }
      // The cart is cleared only after the order and all items have been added.
      bllCommon.ClearCart();
      // endResponse false avoids the ThreadAbortException that Redirect(url, true) raises, which
      // the catch below would otherwise report as an error.
      Response.Redirect("ShoppingDone.aspx?OrderNum=" + OrderNum, false);
    }
    catch (Exception error)
    {
      // Any failure while building or saving the order is shown to the user with its message and a
      // link to the root.
      Function.UserMsg(0, "<li>" + error.Message + "</li><li><a href='" + Param.ApplicationRootPath + "/'>返回首页</a></li>");
    }
  }


  public string GetInfoUrl(string CartId)
  {
    // CartId has the form ModelId=SortId=InfoId, so "3=12=45" gives model 3, sort 12 and info 45;
    // fewer than three parts or non-numeric parts throw.
    string[] s = CartId.Split('=');
    int ModelId = int.Parse(s[0]);
    int SortId = int.Parse(s[1]);
    int InfoId = int.Parse(s[2]);
    return bllCreate.GetInfoUrl(ModelId, SortId, InfoId);
  }
}
