using System;

namespace D.Model
{
    /// <summary>
    /// 邮件地址簿（D_Email）：发送邮件时保存的收件地址（D_Email）
    /// </summary>
    public class M_Email
    {
        public int Id { get; set; }
        public string Email { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
