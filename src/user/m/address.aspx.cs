using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Shop.BLL;
using D.BLL;
using D.Model;

 
public partial class user_m_address : System.Web.UI.Page
{
    B_ShopAddress bllShopAddress = new B_ShopAddress();
    B_User bllUser = new B_User();
    M_User modelUser = new M_User();

    protected void Page_Load(object sender, EventArgs e)
    {
        modelUser = bllUser.GetLoginModel();
        if (!Page.IsPostBack)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_ShopAddress));
            BindAddress();
        }
    }
    /// <summary>
    /// 加载收货地址
    /// </summary>
    private void BindAddress()
    {
        RepAddress.DataSource = bllShopAddress.GetList(modelUser.UserId);
        RepAddress.DataBind();
    }
    /// <summary>
    /// 删除收货地址
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    protected void RepAddress_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int Id = Convert.ToInt32(e.CommandArgument);
        if (e.CommandName.ToLower() == "delete")
        {
            bllShopAddress.Delete(Id);
        }
        BindAddress();
    }
     protected void RepAddress_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow row = (((DataRowView)e.Item.DataItem).Row);
         
                if (row["IsDefault"].ToString().ToLower() == "true")
                {
                    (e.Item.FindControl("Literal1") as Literal).Text = "<a href='javascript:' class='fa xz'>使用此地址</a>";
                }
                else
                {
                    (e.Item.FindControl("Literal1") as Literal).Text = "<a href='javascript:' class='fa xz1' onclick=\"setdefault('" + row["UserId"] + "','" + row["Id"] + "')\">使用此地址</a>";
                }
           
            
        }

    }
}
