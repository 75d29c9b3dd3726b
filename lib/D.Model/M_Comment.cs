using System;

namespace D.Model
{
    /// <summary>
    /// 评论：信息（模型 ModelId、栏目 ColId、信息 InfoId）的评论，会员 UserId（游客为 0）、昵称、内容、IP、立场 Position（1 支持 2 中立 3 反对）、评分 Star、审核 Auditing、推荐 IsCommend（D_Comment）
    /// </summary>
    public class M_Comment
    {
        public int Id { get; set; }
        public int ModelId { get; set; }
        public int ColId { get; set; }
        public int InfoId { get; set; }
        public int UserId { get; set; }
        public string NickName { get; set; } = "";
        public string Content { get; set; } = "";
        public string Ip { get; set; } = "";
        public int Position { get; set; }
        public int Star { get; set; }
        public bool Auditing { get; set; }
        public bool IsCommend { get; set; }
        public DateTime AddTime { get; set; }
    }
}
