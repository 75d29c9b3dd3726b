using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 在线支付平台（D_ShopPayPlatform）：商户编号、密钥；网关地址在 web.config 的 PayGateway_平台代码
    /// </summary>
    public class B_ShopPayPlatform : B_ShopSetting<M_ShopPayPlatform>
    {
        public B_ShopPayPlatform() : base("D_ShopPayPlatform") { }
    }
}
