using System;

namespace D.Shop.Model
{
    /// <summary>
    /// 收款银行（D_ShopBank）
    /// </summary>
    public class M_ShopBank
    {
        public int Id { get; set; }
        public string BankName { get; set; } = "";
        public string BankAddress { get; set; } = "";
        public string CardNumber { get; set; } = "";
        public string UserName { get; set; } = "";
        public string BankImage { get; set; } = "";
        public string Content { get; set; } = "";
        public bool IsDefault { get; set; }
        public bool IsDisabled { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
