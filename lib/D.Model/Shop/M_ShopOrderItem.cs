using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 订单中的商品（D_ShopOrderItem）
    /// </summary>
    public class M_ShopOrderItem
    {
        public int Id { get; set; }
        public int OrderId { get; set; }
        public int ModelId { get; set; }
        public int ColId { get; set; }
        public int InfoId { get; set; }
        public string Name { get; set; } = "";
        public string Picture { get; set; } = "";
        public string Unit { get; set; } = "";
        public string Weight { get; set; } = "";
        public decimal MarketPrice { get; set; }
        public decimal RealPrice { get; set; }
        public int Number { get; set; }
        public decimal Subtotal { get; set; }
    }
}
