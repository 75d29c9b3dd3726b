using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 付款方式（D_ShopPaymentType）：ClassId 1 在线支付，2 余额支付，3 银行汇款，4 其他方式，6 积分支付
    /// </summary>
    public class M_ShopPaymentType
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int ClassId { get; set; }
        public string Content { get; set; } = "";
        public bool IsDefault { get; set; }
        public bool IsDisabled { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
