using System;

namespace D.OA.Model
{
    /// <summary>
    /// 工作流程（D_OA_Flow）：ModelId 流程模型，InsertWebId 申请时用的录入界面，IsWorkUser 是否由申请人选择经办人（0 否，1 是）
    /// </summary>
    public class M_Flow
    {
        public int FlowId { get; set; }
        public string Name { get; set; } = "";
        public int ModelId { get; set; }
        public int InsertWebId { get; set; }
        public int IsWorkUser { get; set; }
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
