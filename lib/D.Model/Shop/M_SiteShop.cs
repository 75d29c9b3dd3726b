using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 商店设置（D_SiteShop）
    /// </summary>
    public class M_SiteShop
    {
        public int Id { get; set; }
        public bool IsGuestBuy { get; set; } = true;
        public int BuyOperation { get; set; } = 1;
        public int TaxRateType { get; set; }
        public int TaxRate { get; set; }
        public int CartSaveDate { get; set; } = 7;
        public string OrderPrefixNum { get; set; } = "DD";
        public string OnlinePayPrefixNum { get; set; } = "ZF";
        public bool IsPicture { get; set; } = true;
        public int PictureWidth { get; set; } = 80;
        public int PictureHeight { get; set; } = 80;
        public int Country { get; set; } = 1;
        public int Province { get; set; }
        public int City { get; set; }
        public int Area { get; set; }
        public bool IsWeight { get; set; }
        public string CartTemplate { get; set; } = "shop/cart.html";
        public string CheckOutTemplate { get; set; } = "shop/checkout.html";
        public int JieSuan { get; set; } = 1;
        public string SuccessTemplate { get; set; } = "shop/success.html";
        public int BuyAddNumber { get; set; } = 1;
        public int Iskucun { get; set; }
        public string WuLiuKey { get; set; } = "";
    }
}
