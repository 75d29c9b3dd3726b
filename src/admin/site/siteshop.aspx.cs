/*
 * Shows and saves the store-wide shop settings in an admin form. On first load it fetches the
 * current site and shop settings, fills the province and city lists from the dictionary, and then
 * copies each stored value into its control. A save reads the controls back into a new settings
 * object and stores it. The province list drives the city list, both on load and when the admin
 * picks another province.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Shop.Model;
using D.Shop.BLL;
public partial class admin_site_SiteShop : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    B_SiteShop bllSiteShop = new B_SiteShop();
    M_SiteShop modelSiteShop = new M_SiteShop();
    D.BLL.B_Dictionary bllDictionary = new D.BLL.B_Dictionary();
    D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();
    D.BLL.B_Common bllCommon = new D.BLL.B_Common();
    /// <summary>
    /// This is filled only on the first load. BindProvince reads its ShopAreaId, so it must be
    /// loaded before that call.
    /// </summary>
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForShopPower("SiteShop");
        if (!this.Page.IsPostBack)
        {
            modelSite = bllSite.GetModel();//当前站点的信息

            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            modelSiteUser = bllSiteUser.GetModel();
            // The points settlement option with value 3 is added before ShowShop runs, so a stored
            // JieSuan of 3 can be selected.
            ListItem newitem = new ListItem("使用" + modelSiteUser.PointName + "结算", "3");
            RadioJieSuan.Items.Add(newitem);
            // Order matters here: the provinces must be listed before ShowShop selects the saved
            // one.
            BindProvince();
            ShowShop();
        }
    }
    /// <summary>
    /// 加载省份
    /// </summary>
    private void BindProvince()
    {
        DataTable dt = new DataTable();
        dt = bllDictionary.GetList(modelSite.ShopAreaId);
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
                this.DropProvince.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
            // Cities are bound for the first province, which is selected by default; ShowShop
            // later rebinds them for the saved province.
            BindCity(int.Parse(DropProvince.SelectedValue));
        }
    }
    /// <summary>
    /// 加载城市
    /// </summary>
    private void BindCity(int ParentId)
    {
        // The list is cleared first so that switching provinces does not mix the cities of both.
        this.DropCity.Items.Clear();
        DataTable dt = new DataTable();
        dt = bllDictionary.GetList(ParentId);
        if (dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                this.DropCity.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
            }
        }
        else
        {
            // A province without child areas gets a placeholder with value 0, so a save still
            // parses a number for City.
            DropCity.Items.Add(new ListItem("无下级地区", "0"));
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Values are parsed straight from the controls, so non-numeric text in the tax rate, cart
        // days or picture size boxes throws a FormatException.
        modelSiteShop.IsGuestBuy = bool.Parse(IsGuestBuy.SelectedValue);
        modelSiteShop.BuyOperation = int.Parse(BuyOperation.SelectedValue);
        modelSiteShop.TaxRateType = int.Parse(TaxRateType.SelectedValue);
        modelSiteShop.TaxRate = int.Parse(txtTaxRate.Text);
        modelSiteShop.CartSaveDate = int.Parse(txtCartSaveDate.Text);
        modelSiteShop.OrderPrefixNum = txtOrderPrefixNum.Text;
        modelSiteShop.OnlinePayPrefixNum = txtOnlinePayPrefixNum.Text;
        modelSiteShop.IsPicture = bool.Parse(IsPicture.SelectedValue);
        modelSiteShop.PictureWidth = int.Parse(PictureWidth.Text.Trim());
        modelSiteShop.PictureHeight = int.Parse(PictureHeight.Text.Trim());
        modelSiteShop.Country = 1;//默认中国
        modelSiteShop.Province = int.Parse(DropProvince.SelectedValue);
        modelSiteShop.City = int.Parse(DropCity.SelectedValue);
        // Area is always saved as 0; only the province and city come from the form.
        modelSiteShop.Area = 0;
        modelSiteShop.IsWeight = bool.Parse(IsWeight.SelectedValue);
        modelSiteShop.CartTemplate = txtCartTemplate.Text;
        modelSiteShop.CheckOutTemplate = txtCheckOutTemplate.Text;
        modelSiteShop.JieSuan = int.Parse(RadioJieSuan.SelectedValue);
        modelSiteShop.SuccessTemplate = txtSuccessTemplate.Text.Trim();
        modelSiteShop.BuyAddNumber = int.Parse(BuyAddNumber.SelectedValue);
        modelSiteShop.Iskucun = int.Parse(radkucun.SelectedValue);
        modelSiteShop.WuLiuKey = txtWuLiuKey.Text.Trim(); //物流追踪Key

        bllSiteShop.SetSiteShop(modelSiteShop);
        bllCommon.ClearGetShopJieSuan();
        D.Common.Function.AdminMsg(1, "<li>成功设置商店参数</li><li><a href='site/siteshop.aspx'>返回参数设置页面</a></li>");
    }
    private void ShowShop()
    {
        modelSiteShop = bllSiteShop.GetModel();

        IsGuestBuy.SelectedValue = modelSiteShop.IsGuestBuy.ToString();
        BuyOperation.SelectedValue = modelSiteShop.BuyOperation.ToString();
        TaxRateType.SelectedValue = modelSiteShop.TaxRateType.ToString();
        txtTaxRate.Text = modelSiteShop.TaxRate.ToString();
        txtCartSaveDate.Text = modelSiteShop.CartSaveDate.ToString();
        txtOrderPrefixNum.Text = modelSiteShop.OrderPrefixNum;
        txtOnlinePayPrefixNum.Text = modelSiteShop.OnlinePayPrefixNum;
        IsPicture.SelectedValue = modelSiteShop.IsPicture.ToString();
        PictureWidth.Text = modelSiteShop.PictureWidth.ToString();
        PictureHeight.Text = modelSiteShop.PictureHeight.ToString();
        DropProvince.SelectedValue = modelSiteShop.Province.ToString();
        // The city list must be rebuilt for the saved province before the saved city is selected,
        // because it still holds the first province's cities.
        BindCity(modelSiteShop.Province);
        DropCity.SelectedValue = modelSiteShop.City.ToString();
        IsWeight.SelectedValue = modelSiteShop.IsWeight.ToString();
        txtCartTemplate.Text = modelSiteShop.CartTemplate;
        txtCheckOutTemplate.Text = modelSiteShop.CheckOutTemplate;
        RadioJieSuan.SelectedValue = modelSiteShop.JieSuan.ToString();
        BuyAddNumber.SelectedValue = modelSiteShop.BuyAddNumber.ToString();
        radkucun.SelectedValue = modelSiteShop.Iskucun.ToString();
        txtSuccessTemplate.Text = modelSiteShop.SuccessTemplate.Trim();
        txtWuLiuKey.Text = modelSiteShop.WuLiuKey;
    }

    protected void DropProvince_SelectedIndexChanged(object sender, EventArgs e)
    {
        // This rebuilds the city list for the newly chosen province, and the first city in the
        // list becomes selected.
        BindCity(int.Parse(DropProvince.SelectedValue));
    }
}
