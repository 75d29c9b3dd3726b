using System;

namespace D.OA.Model
{
    /// <summary>
    /// 部门（D_OA_Department）
    /// </summary>
    public class M_Department
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Number { get; set; } = "";
        public string Manager { get; set; } = "";
        public string Duty { get; set; } = "";
        public int ParentId { get; set; }
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
