using System;

namespace D.Model
{
    /// <summary>
    /// 客服机器人的问答（D_KF_Robot）：Title 问题的关键词，Content 回答，Click 被问到的次数
    /// </summary>
    public class M_KF_Robot
    {
        public int Id { get; set; }
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public int Click { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
