using System;

namespace D.Model
{
    /// <summary>
    /// 计划任务（D_PlanAssignment）
    /// </summary>
    public class M_PlanAssignment
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int PlanType { get; set; }
        public string ExecContent { get; set; } = "";
        public int ExecPlan { get; set; }
        public DateTime StartTime { get; set; }
        public string Content { get; set; } = "";
        public DateTime ExecTime { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
