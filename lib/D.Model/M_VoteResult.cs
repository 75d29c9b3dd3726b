using System;

namespace D.Model
{
    /// <summary>
    /// 投票项（ItemId 为投票的 Id，Number 为票数）（D_VoteResult）
    /// </summary>
    public class M_VoteResult
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public string Title { get; set; } = "";
        public string Style { get; set; } = "";
        public int Number { get; set; }
        public int OrderId { get; set; }
        public string Field1 { get; set; } = "";
        public string Field2 { get; set; } = "";
    }
}
