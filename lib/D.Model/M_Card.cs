using System;

namespace D.Model
{
    /// <summary>
    /// 充值卡（D_Card）：Number 卡号，PassWord 密码，ParValue 面值，Point 点数，Money 金额，Expire 有效期（天），ExpireTime 卡的截止日期，UserId 使用的会员，State 0 未使用 1 已使用
    /// </summary>
    public class M_Card
    {
        public int Id { get; set; }
        public string Number { get; set; } = "";
        public string PassWord { get; set; } = "";
        public decimal ParValue { get; set; }
        public int Point { get; set; }
        public int Money { get; set; }
        public int Expire { get; set; }
        public DateTime ExpireTime { get; set; }
        public int UserId { get; set; }
        public int State { get; set; }
    }
}
