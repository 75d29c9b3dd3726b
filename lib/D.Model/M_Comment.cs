using System;

namespace D.Model
{
    /// <summary>
    /// 信息的评论（D_Comment）
    /// </summary>
    public class M_Comment
    {
        public int Id { get; set; }
        public int ModelId { get; set; }
        public int InfoId { get; set; }
        public int UserId { get; set; }
        public string NickName { get; set; } = "";
        public string Content { get; set; } = "";
        public bool Auditing { get; set; }
        public bool IsCommend { get; set; }
        public string Ip { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
