using System;

namespace D.OA.Model
{
    /// <summary>
    /// 岗位（D_OA_Post）
    /// </summary>
    public class M_Post
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int ParentId { get; set; }
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
