using System;

namespace D.Model.Ask
{
    /// <summary>
    /// 问题 QuestionId 的回答：回答会员 UserId、内容、审核 Auditing（1 已审核）、满意答案 Accept（1 是）（D_Ask_Answer）
    /// </summary>
    public class M_Answer
    {
        public int Id { get; set; }
        public int QuestionId { get; set; }
        public int UserId { get; set; }
        public string Content { get; set; } = "";
        public int Auditing { get; set; }
        public int Accept { get; set; }
        public string Ip { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
