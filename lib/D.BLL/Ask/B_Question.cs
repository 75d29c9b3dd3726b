using System;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model.Ask;
using D.SQLDAL;

namespace D.BLL.Ask
{
    /// <summary>
    /// 问答的问题（D_Ask_Question）
    /// </summary>
    public class B_Question
    {
        private ITable<M_Question> dal = new Table<M_Question>("D_Ask_Question", "Id");

        public M_Question GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 状态的名称：0 待解决，1 已解决，2 已关闭
        /// </summary>
        public static string GetStatus(string status)
        {
            switch (status)
            {
                case "1": return "已解决";
                case "2": return "已关闭";
                default: return "待解决";
            }
        }

        /// <summary>
        /// type 2：审核（Auditing 设为 auditing）；其它：有了新回答，记下回答时间 replyTime，回答数加 reply
        /// </summary>
        public void UpdateReply(int id, DateTime replyTime, int auditing, int reply, int type)
        {
            string sql = type == 2 ? "UPDATE [D_Ask_Question] SET [Auditing]=@Auditing WHERE [Id]=@Id"
                : "UPDATE [D_Ask_Question] SET [ReplyTime]=@ReplyTime,[Reply]=[Reply]+@Reply WHERE [Id]=@Id";
            SqlHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter("@Auditing", auditing), new SqlParameter("@ReplyTime", replyTime),
                new SqlParameter("@Reply", reply), new SqlParameter("@Id", id));
        }
    }
}
