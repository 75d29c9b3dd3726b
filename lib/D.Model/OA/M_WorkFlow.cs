using System;

namespace D.OA.Model
{
    /// <summary>
    /// 办理中的工作（D_OA_WorkFlow）：一条信息在流程中的位置。Status 当前节点的 OrderId（-1 退回申请人，9999 办结）；UserPowerId 当前经办人 ",管理员Id,"；AdminId、ApplyUser 申请人
    /// </summary>
    public class M_WorkFlow
    {
        public int Id { get; set; }
        public int FlowId { get; set; }
        public int InfoId { get; set; }
        public string Name { get; set; } = "";
        public int NodeId { get; set; }
        public string NodeName { get; set; } = "";
        public string UserPowerId { get; set; } = "";
        public int Status { get; set; }
        public int AdminId { get; set; }
        public string ApplyUser { get; set; } = "";
        public DateTime ApplyTime { get; set; }
    }
}
