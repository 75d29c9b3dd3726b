using System;

namespace D.Model
{
    /// <summary>
    /// 投票（D_Vote）
    /// </summary>
    public class M_Vote
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int VoteType { get; set; } = 1;
        public int VoteLimitId { get; set; }
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
