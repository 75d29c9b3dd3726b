using System;

namespace D.Model
{
    /// <summary>
    /// 采集历史：采过的页面，Result 1 失败，2 成功（D_Collection_History）
    /// </summary>
    public class M_Collection_History
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public string Title { get; set; } = "";
        public string Url { get; set; } = "";
        public int Result { get; set; }
        public string Msg { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
