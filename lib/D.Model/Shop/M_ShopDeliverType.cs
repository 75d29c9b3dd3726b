using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 送货方式（D_ShopDeliverType）：Price 为 "BasePrice=,AddPrice=,..."，Insured 为 "IsInsured=,InsuredPre=,MinInsured=,MaxInsured="，Offers 为 "金额|优惠|0|序号" 用逗号分开，AreaValue 为 "地区=编号" 用逗号分开
    /// </summary>
    public class M_ShopDeliverType
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Code { get; set; } = "";
        public int ChargeType { get; set; }
        public string Price { get; set; } = "";
        public string Insured { get; set; } = "";
        public bool IsOffers { get; set; }
        public string Offers { get; set; } = "";
        public string AreaValue { get; set; } = "";
        public string Content { get; set; } = "";
        public bool IsDefault { get; set; }
        public bool IsDisabled { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
