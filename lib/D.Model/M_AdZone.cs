using System;

namespace D.Model
{
    /// <summary>
    /// 广告位（D_AdZone）
    /// </summary>
    public class M_AdZone
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
    }
}
