using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using D.IDAL;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// 工作流程（D_OA_Flow）：新建时带上开始、结束两个节点，办理节点加在其间
    /// </summary>
    public class B_Flow
    {
        private ITable<M_Flow> dal = new Table<M_Flow>("D_OA_Flow", "FlowId");

        /// <summary>
        /// 新建流程及其开始（OrderId -1）、结束（OrderId 9999）节点，返回 FlowId
        /// </summary>
        public int Add(M_Flow model)
        {
            int flowId = dal.Add(model);
            B_FlowNode bllFlowNode = new B_FlowNode();
            bllFlowNode.Add(new M_FlowNode { FlowId = flowId, Name = "开始", NodeType = 1, OrderId = -1, AddTime = DateTime.Now, UpdateTime = DateTime.Now });
            bllFlowNode.Add(new M_FlowNode { FlowId = flowId, Name = "结束", NodeType = 2, OrderId = 9999, AddTime = DateTime.Now, UpdateTime = DateTime.Now });
            return flowId;
        }

        public bool Update(M_Flow model)
        {
            return dal.Update(model);
        }

        public M_Flow GetModel(int flowId)
        {
            return dal.GetModel(flowId);
        }

        /// <summary>
        /// 删除流程及其节点
        /// </summary>
        public bool Delete(int flowId)
        {
            new Table<M_FlowNode>("D_OA_FlowNode", "NodeId").Delete("[FlowId]=@FlowId", new SqlParameter("@FlowId", flowId));
            return dal.Delete(flowId);
        }

        /// <summary>
        /// 复制流程及其节点（名称后加“(复制)”，条件节点转到的节点换成新流程的对应节点），返回新 FlowId
        /// </summary>
        public int CopyFlow(int flowId)
        {
            M_Flow model = GetModel(flowId);
            if (model == null)
                return 0;
            model.Name += "(复制)";
            model.AddTime = model.UpdateTime = DateTime.Now;
            int newId = dal.Add(model);
            B_FlowNode bllFlowNode = new B_FlowNode();
            List<M_FlowNode> nodes = bllFlowNode.GetNodes(flowId);
            Dictionary<string, string> ids = new Dictionary<string, string>();
            foreach (M_FlowNode node in nodes)
            {
                string oldId = node.NodeId.ToString();
                node.FlowId = newId;
                ids[oldId] = bllFlowNode.Add(node).ToString();
            }
            foreach (M_FlowNode node in nodes)
            {
                if (node.NodeType != 4 || node.Content.Length == 0)
                    continue;
                string[] rules = node.Content.Split(',');
                for (int i = 0; i < rules.Length; i++)
                {
                    string[] r = rules[i].Split('|');
                    if (r.Length == 4 && ids.ContainsKey(r[3]))
                        rules[i] = r[0] + "|" + r[1] + "|" + r[2] + "|" + ids[r[3]];
                }
                node.Content = string.Join(",", rules);
                node.NodeId = int.Parse(ids[node.NodeId.ToString()]);
                bllFlowNode.Update(node);
            }
            return newId;
        }
    }
}
