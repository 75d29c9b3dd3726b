using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 会员的收货地址（D_ShopAddress，手机版）
    /// </summary>
    public class M_ShopAddress
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; } = "";
        public string Tel { get; set; } = "";
        public string Email { get; set; } = "";
        public int Province { get; set; }
        public int City { get; set; }
        public int Area { get; set; }
        public string Address { get; set; } = "";
        public bool IsDefault { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
