/*
 * User control that shows the shopping cart provided by B_Common and handles deleting, clearing
 * and bulk-updating its lines. BindCart binds the cart table to the RepCart repeater and totals
 * its Subtotal column. RepCart_ItemDataBound then fills the optional picture and weight columns
 * and the price columns, whose label and ￥ mark depend on the shop's JieSuan setting. Each command
 * changes the cart through B_Common and redirects to shoppingCart.aspx, and that next request
 * rebinds from the changed cart. Cart ids are three numbers joined by '='.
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
using System.IO;
using System.Drawing;
using System.Text;
using System.Web.SessionState;
using D.Shop.BLL;
using B_Create = D.BLL.B_Create;
using D.Shop.Model;
using D.Model;

public partial class user_shop_shopCart : System.Web.UI.UserControl
{
    D.Shop.BLL.B_Common bllCommon = new D.Shop.BLL.B_Common();
    B_SiteShop bllSiteShop = new B_SiteShop();
    M_SiteShop modelSiteShop = new M_SiteShop();
    B_Create bllCreate = new B_Create();

    B_SiteUser bllSiteUser = new B_SiteUser();
    M_SiteUser modelSiteUser = new M_SiteUser();


    protected void Page_Load(object sender, EventArgs e)
    {
        // Shop and site-user settings are loaded on every request because BindCart and the
        // ItemDataBound handler both read them.
        modelSiteShop = bllSiteShop.GetModel();
        modelSiteUser=bllSiteUser.GetModel();
        if (!Page.IsPostBack)
        {
            BindCart();
        }
    }
    private void BindCart()
    {
        // The cart table supplies the Subtotal, RealPrice, Picture and Weight columns read below.
        System.Data.DataTable dt = bllCommon.getCartCookiesTable();
        RepCart.DataSource = dt;
        RepCart.DataBind();

        // JieSuan 1 prefixes the total with ￥, while 2 and 3 show a plain number; any other value
        // leaves LitTotalPrice unchanged.
        switch (modelSiteShop.JieSuan)
        {
            case 1:
                // Compute over zero rows yields DBNull, so an empty cart shows a fixed zero
                // instead.
                if (dt.Rows.Count > 0)
                    LitTotalPrice.Text = "￥" + dt.Compute("sum(Subtotal)", "");
                else
                    LitTotalPrice.Text = "￥0.00";
                break;
            case 2:
                if (dt.Rows.Count > 0)
                    LitTotalPrice.Text = dt.Compute("sum(Subtotal)", "").ToString();
                else
                    LitTotalPrice.Text = "0.00";
                break;
            case 3:
                if (dt.Rows.Count > 0)
                    LitTotalPrice.Text = dt.Compute("sum(Subtotal)", "").ToString();
                else
                    LitTotalPrice.Text = "0.00";
                break;

        }

        // Shows the number of cart lines, not the sum of their quantities.
        txtTatalNumber.Text = dt.Rows.Count.ToString();

        // The table is needed only for this bind, so it is cleared and disposed right after.
        dt.Clear();
        dt.Dispose();
    }

    protected void RepCart_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header row: adds the headers for the optional columns that the item rows below fill, so
        // headers and cells line up.
        if (e.Item.ItemType == ListItemType.Header)
        { 
            //图片
            if (modelSiteShop.IsPicture)
            {
                Literal lit_head = e.Item.FindControl("lit_head") as Literal;
                // The header cell is 20 px wider than the configured picture width.
                lit_head.Text="<td width=\""+(modelSiteShop.PictureWidth+20)+"\" align=\"center\"><b>商品图片</b></td>";
            }
            //重量
            if (modelSiteShop.IsWeight && e.Item.ItemType == ListItemType.Header)
            {
                Literal LitHeadWeight = e.Item.FindControl("LitHeadWeight") as Literal;
                LitHeadWeight.Text = "<td align=\"center\"><b>重量Kg</b></td>";
            }
            //结算项目
            switch (modelSiteShop.JieSuan)
            {
                case 1:
                    (e.Item.FindControl("LitHeadJieSuan") as Literal).Text ="<td align=\"center\" width=\"80\"><b>会员价</b></td>";
                    break;
                case 2:
                    (e.Item.FindControl("LitHeadJieSuan") as Literal).Text ="<td align=\"center\" width=\"80\"><b>消费积分</b></td>";
                    break;
                case 3:
                    (e.Item.FindControl("LitHeadJieSuan") as Literal).Text = "<td align=\"center\" width=\"80\"><b>消费" +modelSiteUser.PointName + "</b></td>";
                    break;
            }

        }

        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            // The underlying cart row behind this repeater item.
            System.Data.DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;

            if (modelSiteShop.IsPicture)
            {
                string picturePath = dr["Picture"].ToString();
                // A missing picture file falls back to the shared no-image picture.
                if (!File.Exists(Server.MapPath(picturePath))) //判断图片不存在
                {
                    picturePath = Param.ApplicationRootPath + "/images/noimage.gif";
                }
                // The image is loaded only to read its size; NewSize fits it into PictureWidth by
                // PictureHeight, and the image is disposed before the HTML is built.
                System.Drawing.Image imagePicture = System.Drawing.Image.FromFile(Server.MapPath(picturePath));
                System.Drawing.Size newsize = new System.Drawing.Size();
                newsize = B_UpLoadPic.NewSize(modelSiteShop.PictureWidth, modelSiteShop.PictureHeight, imagePicture.Width, imagePicture.Height);
                imagePicture.Dispose();
                Literal lit_item = e.Item.FindControl("lit_item") as Literal;
                // The frame table is 8 px larger than the picture box, and the img tag gets the
                // fitted size.
                lit_item.Text = "<td><table cellpadding=\"4\" cellspacing=\"1\" bgcolor=\"#cccccc\" width=\"" + (modelSiteShop.PictureWidth + 8) + "\" height=\"" + (modelSiteShop.PictureHeight + 8) + "\" align=\"center\"><tr><td align=\"center\" bgcolor=\"#ffffff\"><a href=\"" + picturePath + "\" target=\"_blank\"><img src=\"" + picturePath + "\" width=\"" + newsize.Width + "\" height=\"" + newsize.Height + "\" border=\"0\"></a></td></tr></table></td>";
            }
            //重量
            if (modelSiteShop.IsWeight)
            {
                Literal LitItemWeight = e.Item.FindControl("LitItemWeight") as Literal;
                LitItemWeight.Text = "<td align=\"center\">" + dr["Weight"].ToString() + "</td>";
            }

            //结算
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
            }
        }
    }


    protected void RepCart_Delete(object sender, RepeaterCommandEventArgs e)
    {
        string CartId = e.CommandArgument.ToString();
        string cmdName = e.CommandName.ToLower();
        switch (cmdName)
        {
            case "delete":
                // CommandArgument is split at '=' into three ints, the same three-part form
                // GetInfoUrl parses.
                bllCommon.delCart(int.Parse(CartId.Split('=')[0]), int.Parse(CartId.Split('=')[1]),int.Parse(CartId.Split('=')[2]));
                break;
        }
        // The redirect ends the request and reloads the cart page, so the cart is rebound with the
        // change applied.
        Response.Redirect("shoppingCart.aspx", true);
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Empties the whole cart before reloading the page.
        bllCommon.ClearCart();
        Response.Redirect("shoppingCart.aspx", true);
    }
    protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
    {

    }
    protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
    {
        //批量修改
        if (RepCart.Items.Count > 0)
        {
            StringBuilder strCart = new StringBuilder();
            for (int i = 0; i < RepCart.Items.Count; i++)
            {
                // Builds "cartId=quantity," for each row, e.g. "x=2,y=1,"; the trailing comma is
                // removed below before updateCart receives the list.
                strCart.Append(((TextBox)RepCart.Items[i].FindControl("txtCartId")).Text + "=" + ((TextBox)RepCart.Items[i].FindControl("txtNumber")).Text + ",");
            }
            if (strCart.ToString().EndsWith(","))
            {
                strCart.Remove(strCart.Length - 1, 1);
            }
            bllCommon.updateCart(strCart.ToString());
        }

        Response.Redirect("shoppingCart.aspx", true);
    }

    /// <summary>
    /// 分析获取详细内容的URL地址
    /// </summary>
    /// <param name="CartId"></param>
    /// <returns></returns>
    public string GetInfoUrl(string CartId)
    {
        // Splits the cart id at '=' into class, channel and info ids; fewer than three parts or a
        // non-numeric part throws.
        int ClassId = int.Parse(CartId.Split('=')[0]);
        int ChannelId = int.Parse(CartId.Split('=')[1]);
        int InfoId=int.Parse(CartId.Split('=')[2]);
        return bllCreate.GetInfoUrl(ClassId, ChannelId, InfoId);

    }

    #region ==========asp.net 2.0 中default.aspx.cs头部需要添加如下代码==========
    /// <summary>
    /// 用Profile代替Session
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        // Returns the request's profile typed as DefaultProfile.
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    }

    /// <summary>
    /// 用Context.ApplicationInstance代替Application
    /// </summary>
    protected new System.Web.HttpApplication ApplicationInstance
    {
        // Returns the HttpApplication of the current request.
        get { return this.Context.ApplicationInstance; }
    }
    #endregion
}
