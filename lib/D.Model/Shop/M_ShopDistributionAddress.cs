using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 会员的配送信息（D_ShopDistributionAddress，每个会员一条）：AreaValue 为 "省=编号,市=编号,区=编号"
    /// </summary>
    public class M_ShopDistributionAddress
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; } = "";
        public string AreaValue { get; set; } = "";
        public string Consignee { get; set; } = "";
        public string Email { get; set; } = "";
        public string Address { get; set; } = "";
        public string Zipcode { get; set; } = "";
        public string Tel { get; set; } = "";
        public string GoodTime { get; set; } = "";
        public int DeliverTypeId { get; set; }
        public int PaymentTypeId { get; set; }
        public int PayPlatformId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
