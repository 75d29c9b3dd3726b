using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// 流程节点（D_OA_FlowNode）：按 OrderId 依次办理
    /// </summary>
    public class B_FlowNode
    {
        private ITable<M_FlowNode> dal = new Table<M_FlowNode>("D_OA_FlowNode", "NodeId");

        public int Add(M_FlowNode model)
        {
            return dal.Add(model);
        }

        public bool Update(M_FlowNode model)
        {
            return dal.Update(model);
        }

        public bool Delete(int nodeId)
        {
            return dal.Delete(nodeId);
        }

        public M_FlowNode GetModel(int nodeId)
        {
            return dal.GetModel(nodeId);
        }

        /// <summary>
        /// 流程的节点，按步骤 OrderId 排列
        /// </summary>
        public DataTable GetList(int flowId)
        {
            return dal.GetTable("[FlowId]=@FlowId", "[OrderId],[NodeId]", new SqlParameter("@FlowId", flowId));
        }

        /// <summary>
        /// 流程中条件节点以外的节点（条件节点可转到的节点）
        /// </summary>
        public DataTable GetNodeNot4(int flowId)
        {
            return dal.GetTable("[FlowId]=@FlowId AND [NodeType]<>4", "[OrderId],[NodeId]", new SqlParameter("@FlowId", flowId));
        }

        internal List<M_FlowNode> GetNodes(int flowId)
        {
            return dal.GetList("[FlowId]=@FlowId", "[OrderId],[NodeId]", new SqlParameter("@FlowId", flowId));
        }

        /// <summary>
        /// 节点类型的文字
        /// </summary>
        public string NodeTypeString(int nodeType)
        {
            switch (nodeType)
            {
                case 1: return "开始";
                case 2: return "结束";
                case 3: return "办理节点";
                case 4: return "条件节点";
            }
            return "";
        }
    }
}
