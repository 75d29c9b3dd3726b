using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 支付平台（D_ShopPayPlatform）：PlatformId 为平台代码，AccountsId 商户编号，md5 密钥，CommissionCharge 手续费百分比
    /// </summary>
    public class M_ShopPayPlatform
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string PlatformName { get; set; } = "";
        public string PlatformId { get; set; } = "";
        public string AccountsId { get; set; } = "";
        public string md5 { get; set; } = "";
        public decimal CommissionCharge { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDisabled { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
