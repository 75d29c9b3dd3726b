using System.Data;
using System.Data.SqlClient;
using D.Common;
using D.IDAL;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// 流程办理日志（D_OA_WorkFlowLog）：经办人办理一步，同意（TypeId 1）转下一节点，退回（TypeId 2）回到申请人
    /// </summary>
    public class B_WorkFlowLog
    {
        private ITable<M_WorkFlowLog> dal = new Table<M_WorkFlowLog>("D_OA_WorkFlowLog", "Id");

        /// <summary>
        /// 办理：只有当前节点的经办人可以办理；记下日志，按办理结果转到下一节点或退回申请人
        /// </summary>
        public int Add(M_WorkFlowLog model)
        {
            B_WorkFlow bllWorkFlow = new B_WorkFlow();
            M_WorkFlow work = bllWorkFlow.GetModel(model.FlowId, model.InfoId);
            if (work == null || work.NodeId != model.NodeId || work.Status == -1 || work.Status == 9999 || work.UserPowerId.IndexOf("," + model.AdminId + ",") == -1)
                Function.AdminMsg(0, "<li>您不是该工作当前步骤的经办人，不能办理</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            int id = dal.Add(model);
            if (model.TypeId == 2)
                bllWorkFlow.MoveTo(work, new M_FlowNode { NodeType = 1, Name = "退回申请人", OrderId = -1 });
            else
                bllWorkFlow.MoveTo(work, bllWorkFlow.NextNode(work, new B_FlowNode().GetModel(work.NodeId)));
            return id;
        }

        /// <summary>
        /// 流程 flowId 中信息 infoId 的办理日志，按时间先后
        /// </summary>
        public DataTable GetList(int flowId, int infoId)
        {
            return dal.GetTable("[FlowId]=@FlowId AND [InfoId]=@InfoId", "[Id]", new SqlParameter("@FlowId", flowId), new SqlParameter("@InfoId", infoId));
        }
    }
}
