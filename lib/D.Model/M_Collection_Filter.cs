using System;

namespace D.Model
{
    /// <summary>
    /// 采集过滤器：Type 1 把 BeginCode 替换为 Replace，2 把 BeginCode 到 EndCode 之间（含两端）替换为 Replace（D_Collection_Filter）
    /// </summary>
    public class M_Collection_Filter
    {
        public int ID { get; set; }
        public string Name { get; set; } = "";
        public int Type { get; set; } = 1;
        public string BeginCode { get; set; } = "";
        public string EndCode { get; set; } = "";
        public string Replace { get; set; } = "";
    }
}
