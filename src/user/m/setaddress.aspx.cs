using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Shop.BLL;
using D.Shop.Model;

 
public partial class user_m_setaddress : System.Web.UI.Page
{
    B_ShopDistributionAddress bllShopDistributionAddress = new B_ShopDistributionAddress();
    M_ShopDistributionAddress modelShopDistributionAddress = new M_ShopDistributionAddress();
    B_Dictionary bllDictionary = new B_Dictionary();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_ShopAddress bllShopAddress = new B_ShopAddress();
    M_ShopAddress modelShopAddress = new M_ShopAddress();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();

    int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        modelSite = bllSite.GetModel();
        modelUser = bllUser.GetLoginModel();
      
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
            BindArea();
          
            if (Id != 0)
            {
                GetShow();
            }
        }
    }
    /// <summary>
    /// 绑定省
    /// </summary>
    private void BindArea()
    {
        DataTable dt = bllDictionary.GetList(modelSite.ShopAreaId);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DropProvince.Items.Add(new ListItem(dt.Rows[i]["Text"].ToString(), dt.Rows[i]["Id"].ToString()));
        }
    }
    protected void DropProvince_SelectedIndexChanged(object sender, EventArgs e)
    {
        string Id = DropProvince.SelectedValue;
        if (Id != "0")
        {
            BindDropCity(int.Parse(Id));
        }
    }
    /// <summary>
    /// 绑定城市
    /// </summary>
    /// <param name="ProvinceId"></param>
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
        string Id = DropCity.SelectedValue;
        if (Id != "0")
        {
            BindDropArea(int.Parse(Id));
        }
    }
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

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Id != 0)
        {
            modelShopAddress = bllShopAddress.GetModel(Id);
            if (modelShopAddress.UserId != modelUser.UserId)
            {
                Response.Redirect("address.aspx");
                Response.End();
            }
        }
        modelShopAddress.UserId = modelUser.UserId;
        modelShopAddress.Name = txtName.Text;
        modelShopAddress.Tel = txtTel.Text;
        modelShopAddress.Province = int.Parse(DropProvince.SelectedValue);
        modelShopAddress.City = int.Parse(DropCity.SelectedValue);
        modelShopAddress.Area = int.Parse(DropArea.SelectedValue);
        modelShopAddress.Address = txtAddress.Text.Trim();
        modelShopAddress.UpdateTime = DateTime.Now;
        if (Id != 0)
            bllShopAddress.Update(modelShopAddress);
        else
        {
            modelShopAddress.AddTime = DateTime.Now;
            modelShopAddress.IsDefault = false;
            modelShopAddress.Email = string.Empty;
            bllShopAddress.Add(modelShopAddress);
        }
        Response.Redirect("address.aspx");
    }
    private void GetShow()
    {
        modelShopAddress = bllShopAddress.GetModel(Id);
        if (modelShopAddress.UserId != modelUser.UserId)
        {
            Response.Redirect("address.aspx");
            Response.End();
        }
        txtAddress.Text = modelShopAddress.Address;
        txtName.Text = modelShopAddress.Name;
        txtTel.Text = modelShopAddress.Tel;
        DropProvince.SelectedValue = modelShopAddress.Province.ToString();
        BindDropCity(modelShopAddress.Province);
        DropCity.SelectedValue = modelShopAddress.City.ToString();
        BindDropArea(modelShopAddress.City);
        DropArea.SelectedValue = modelShopAddress.Area.ToString();
    }
}
