using System;

namespace D.Model
{
    /// <summary>
    /// 备忘录：管理员（AdminId）或会员（UserId）的，Date 到期日，提前 Day 天提醒（D_Notandum）
    /// </summary>
    public class M_Notandum
    {
        public int Id { get; set; }
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public DateTime Date { get; set; }
        public int Day { get; set; }
        public int AdminId { get; set; }
        public int UserId { get; set; }
        public bool IsRead { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
