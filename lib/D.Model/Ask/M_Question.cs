using System;

namespace D.Model.Ask
{
    /// <summary>
    /// 问答的问题：分类 ClassId（名称 ClassName）、提问会员 UserId、标题、内容、悬赏 Reward、状态 Status（0 待解决 1 已解决 2 已关闭）、
    /// 审核 Auditing（1 已审核）、点击 Click、回答数 Reply、最后回答时间 ReplyTime（D_Ask_Question）
    /// </summary>
    public class M_Question
    {
        public int Id { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; } = "";
        public int UserId { get; set; }
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public int Reward { get; set; }
        public int Status { get; set; }
        public int Auditing { get; set; }
        public int Click { get; set; }
        public int Reply { get; set; }
        public string Ip { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime ReplyTime { get; set; }
    }
}
