using System;

namespace D.OA.Model
{
    /// <summary>
    /// 流程办理日志（D_OA_WorkFlowLog）：TypeId 1 同意（转下一步），2 退回申请人；TypeValue 其文字
    /// </summary>
    public class M_WorkFlowLog
    {
        public int Id { get; set; }
        public int FlowId { get; set; }
        public int InfoId { get; set; }
        public int NodeId { get; set; }
        public string NodeName { get; set; } = "";
        public string Content { get; set; } = "";
        public int TypeId { get; set; }
        public string TypeValue { get; set; } = "";
        public int AdminId { get; set; }
        public string TrueName { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
