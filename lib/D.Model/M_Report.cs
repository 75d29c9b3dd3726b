using System;

namespace D.Model
{
    /// <summary>
    /// 举报的错误信息（D_Report）：url 为出错页面，UserId 为举报的会员（游客为 0）
    /// </summary>
    public class M_Report
    {
        public int Id { get; set; }
        public string url { get; set; } = "";
        public string Content { get; set; } = "";
        public int UserId { get; set; }
        public string Ip { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
