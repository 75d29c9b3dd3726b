using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 在线支付平台（D_ShopPayPlatform）：商户编号、密钥；网关地址见 B_PayOnline.Gateway
    /// </summary>
    public class B_ShopPayPlatform : B_ShopSetting<M_ShopPayPlatform>
    {
        public B_ShopPayPlatform() : base("D_ShopPayPlatform") { }
    }
}
