using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using D.BLL;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// 办公流程中的工作（D_OA_WorkFlow）：流程模型的一条信息进入流程，按节点依次由经办人办理。
    /// 信息表另有 FlowId、Status 两列，Status 同工作的 Status：当前节点的 OrderId，-1 退回申请人，9999 办结
    /// </summary>
    public class B_WorkFlow
    {
        private ITable<M_WorkFlow> dal = new Table<M_WorkFlow>("D_OA_WorkFlow", "Id");

        /// <summary>
        /// 信息 infoId 进入流程 flowId，由当前管理员申请，转到第一个办理节点
        /// </summary>
        public void Add(int flowId, int infoId)
        {
            M_Flow flow = new B_Flow().GetModel(flowId);
            if (flow == null)
                return;
            M_Admin admin = new B_Admin().GetLoginModel() ?? new M_Admin();
            M_WorkFlow model = new M_WorkFlow { FlowId = flowId, InfoId = infoId, Name = flow.Name, AdminId = admin.AdminId, ApplyUser = admin.TrueName, ApplyTime = DateTime.Now };
            model.Id = dal.Add(model);
            Start(model);
        }

        /// <summary>
        /// 信息 infoId 改到流程 flowId 后重新送审（还没有时加入）
        /// </summary>
        public void Update(int flowId, int infoId)
        {
            M_WorkFlow model = dal.GetModel("[InfoId]=@InfoId AND [FlowId] IN (SELECT [FlowId] FROM [D_OA_Flow] WHERE [ModelId]=(SELECT [ModelId] FROM [D_OA_Flow] WHERE [FlowId]=@FlowId))", new SqlParameter("@InfoId", infoId), new SqlParameter("@FlowId", flowId));
            if (model == null)
            {
                Add(flowId, infoId);
                return;
            }
            model.FlowId = flowId;
            model.ApplyTime = DateTime.Now;
            Start(model);
        }

        // 转到开始节点后的下一个节点
        private void Start(M_WorkFlow model)
        {
            M_FlowNode start = new M_FlowNode { NodeType = 1, OrderId = -1 };
            MoveTo(model, NextNode(model, start));
        }

        /// <summary>
        /// 流程 flowId 中信息 infoId 的工作
        /// </summary>
        public M_WorkFlow GetModel(int flowId, int infoId)
        {
            return dal.GetModel("[FlowId]=@FlowId AND [InfoId]=@InfoId", new SqlParameter("@FlowId", flowId), new SqlParameter("@InfoId", infoId));
        }

        /// <summary>
        /// 工作状态的文字
        /// </summary>
        public string GetStatus(int status)
        {
            switch (status)
            {
                case -1: return "已退回";
                case 9999: return "已办结";
            }
            return "办理中";
        }

        /// <summary>
        /// 工作所办信息的各字段（字段别名：值），HTML 表格行
        /// </summary>
        public string GetShowInfo(M_WorkFlow model)
        {
            M_InfoModel infoModel = InfoModel(model.FlowId);
            DataRow row = infoModel == null ? null : new B_Info().GetInfo(infoModel.TableName, "Id", model.InfoId);
            if (row == null)
                return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (DataRow field in new B_Field().GetList(infoModel.TableName).Rows)
            {
                string name = field["Name"].ToString();
                if (row.Table.Columns.Contains(name))
                    sb.Append("<tr><td class=\"bqleft\">" + field["Alias"] + "：</td><td class=\"bqright\">" + Function.Decode(row[name].ToString()) + "</td></tr>");
            }
            return sb.ToString();
        }

        internal static M_InfoModel InfoModel(int flowId)
        {
            M_Flow flow = new B_Flow().GetModel(flowId);
            return flow == null ? null : new B_InfoModel().GetModel(flow.ModelId);
        }

        /// <summary>
        /// 节点 node 之后要去的节点：按 OrderId 的下一个；条件节点按其条件（字段|条件|值|节点Id）转到第一个符合的节点，都不符合时往下走
        /// </summary>
        internal M_FlowNode NextNode(M_WorkFlow model, M_FlowNode node)
        {
            System.Collections.Generic.List<M_FlowNode> nodes = new B_FlowNode().GetNodes(model.FlowId);
            M_FlowNode next = nodes.Find(n => n.OrderId > node.OrderId && n.NodeType != 1);
            DataRow row = null;
            for (int hop = 0; next != null && next.NodeType == 4 && hop < nodes.Count; hop++)
            {
                if (row == null)
                    row = new B_Info().GetInfo(InfoModel(model.FlowId).TableName, "Id", model.InfoId);
                M_FlowNode to = null;
                foreach (string rule in next.Content.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] r = rule.Split('|');
                    if (r.Length == 4 && row.Table.Columns.Contains(r[0]) && Match(row[r[0]].ToString(), r[1], r[2]))
                    {
                        to = nodes.Find(n => n.NodeId.ToString() == r[3]);
                        if (to != null)
                            break;
                    }
                }
                M_FlowNode cond = next;
                next = to ?? nodes.Find(n => n.OrderId > cond.OrderId && n.NodeType != 1);
            }
            return next;
        }

        // 条件：1 等于，2 不等于，3 大于，4 小于，5 包含；两边都是数字时按数字比较
        private static bool Match(string value, string op, string target)
        {
            decimal a, b;
            int c = decimal.TryParse(value, out a) && decimal.TryParse(target, out b) ? a.CompareTo(b) : string.Compare(value, target, StringComparison.Ordinal);
            switch (op)
            {
                case "1": return c == 0;
                case "2": return c != 0;
                case "3": return c > 0;
                case "4": return c < 0;
                case "5": return value.Contains(target);
            }
            return false;
        }

        /// <summary>
        /// 工作转到节点 node，经办人（选择框给的 "1,2"）存为 ",1,2,"（null 或结束节点为办结，办结的信息按栏目设置生成静态页）；信息表的 FlowId、Status 同步
        /// </summary>
        internal void MoveTo(M_WorkFlow model, M_FlowNode node)
        {
            if (node == null)
                node = new M_FlowNode { NodeType = 2, Name = "结束", OrderId = 9999 };
            model.NodeId = node.NodeId;
            model.NodeName = node.Name;
            model.Status = node.OrderId;
            model.UserPowerId = node.NodeType == 3 ? "," + node.UserPowerId.Trim(',') + "," : "";
            dal.Update(model);
            M_InfoModel infoModel = InfoModel(model.FlowId);
            B_Model bllModel = new B_Model();
            foreach (string col in new[] { "FlowId", "Status" })
                if (!bllModel.Exists(infoModel.TableName, col))
                    bllModel.CreateTableField(infoModel.TableName, col, "int");
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE " + B_Model.Quote(infoModel.TableName) + " SET [FlowId]=@FlowId,[Status]=@Status WHERE [Id]=@Id",
                new SqlParameter("@FlowId", model.FlowId), new SqlParameter("@Status", model.Status), new SqlParameter("@Id", model.InfoId));
            if (model.Status == 9999)
                new B_Create().CreateInfoPage(false, infoModel, null, new B_Info().GetInfo(infoModel.TableName, "Id", model.InfoId), null);
        }
    }
}
