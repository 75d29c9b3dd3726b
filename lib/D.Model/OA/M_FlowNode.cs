using System;

namespace D.OA.Model
{
    /// <summary>
    /// 流程节点（D_OA_FlowNode）：NodeType 1 开始（OrderId -1），2 结束（OrderId 9999），3 办理节点，4 条件节点；UserPowerId 经办人 ",管理员Id,"；Content 条件节点的“字段|条件|值|转到节点Id”，逗号分隔
    /// </summary>
    public class M_FlowNode
    {
        public int NodeId { get; set; }
        public int FlowId { get; set; }
        public string Name { get; set; } = "";
        public int NodeType { get; set; } = 3;
        public int AuditingMode { get; set; } = 1;
        public string UserPowerId { get; set; } = "";
        public string UserPower { get; set; } = "";
        public int OrderId { get; set; }
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
