using System;

namespace D.Model
{
    /// <summary>
    /// 专题
    /// </summary>
    public class M_Special
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string CnName { get; set; }
        public string EnName { get; set; }
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
    }
}
