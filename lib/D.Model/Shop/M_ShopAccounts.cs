using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 资金记录（D_ShopAccounts）：OrderType 1 订单付款 2 帐户充值；PayType 1 收入 2 支出；PayStatus 0 未付 1 已付
    /// </summary>
    public class M_ShopAccounts
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; } = "";
        public string OrderNum { get; set; } = "";
        public int OrderType { get; set; }
        public int PayType { get; set; }
        public string PayPlatform { get; set; } = "";
        public string PayBank { get; set; } = "";
        public string MoneyType { get; set; } = "";
        public decimal Price { get; set; }
        public int PayStatus { get; set; }
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
