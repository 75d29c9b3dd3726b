using System.Data;
using System.Data.SqlClient;
using D.Conn;

namespace D.OA.BLL
{
    /// <summary>
    /// 办公流程（D_WorkFlow）：录入页只用到把一条信息放进流程；其余成员由 OA 模块补上
    /// </summary>
    public class B_WorkFlow
    {
        /// <summary>
        /// 信息 infoId 进入流程 flowId
        /// </summary>
        public void Add(int flowId, int infoId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_WorkFlow] ([FlowId],[InfoId],[AddTime]) VALUES (@FlowId,@InfoId,GETDATE())", new SqlParameter("@FlowId", flowId), new SqlParameter("@InfoId", infoId));
        }

        /// <summary>
        /// 信息 infoId 改到流程 flowId（还没有时加入）
        /// </summary>
        public void Update(int flowId, int infoId)
        {
            if (SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_WorkFlow] SET [FlowId]=@FlowId WHERE [InfoId]=@InfoId", new SqlParameter("@FlowId", flowId), new SqlParameter("@InfoId", infoId)) == 0)
                Add(flowId, infoId);
        }
    }
}
