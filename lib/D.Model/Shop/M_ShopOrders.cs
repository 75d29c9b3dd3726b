using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 订单（D_ShopOrders）：Status -1 已取消 0 未确认 1 已确认 2 已完成；PaymentStatus -1 已退款 0 未付款 1 已付款；DeliverStatus 0 未发货 1 正在出库 2 已发货 3 已收货
    /// </summary>
    public class M_ShopOrders
    {
        public int OrderId { get; set; }
        public string OrderNum { get; set; } = "";
        public int UserId { get; set; }
        public string UserName { get; set; } = "";
        public string AreaValue { get; set; } = "";
        public string Consignee { get; set; } = "";
        public string Address { get; set; } = "";
        public string Tel { get; set; } = "";
        public string Email { get; set; } = "";
        public string Zipcode { get; set; } = "";
        public string DeliverTime { get; set; } = "";
        public int DeliverTypeId { get; set; }
        public int PaymentTypeId { get; set; }
        public int PayPlatformId { get; set; }
        public string OutTreatment { get; set; } = "";
        public decimal TatalMoney { get; set; }
        public decimal TatalPrice { get; set; }
        public decimal DeliverPrice { get; set; }
        public decimal DeliverOffersPrice { get; set; }
        public decimal DeliverInsuredPrice { get; set; }
        public decimal OnlinePayPrice { get; set; }
        public string Content { get; set; } = "";
        public int Status { get; set; }
        public int PaymentStatus { get; set; }
        public int DeliverStatus { get; set; }
        public string DeliverNumber { get; set; } = "";
        public DateTime AddTime { get; set; }
        public int FanXian { get; set; }
    }
}
