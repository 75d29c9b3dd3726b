using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model.Ask;
using D.SQLDAL;

namespace D.BLL.Ask
{
    /// <summary>
    /// 问题的回答（D_Ask_Answer）
    /// </summary>
    public class B_Answer
    {
        private ITable<M_Answer> dal = new Table<M_Answer>("D_Ask_Answer", "Id");

        /// <summary>
        /// 问题的回答（先答的在前）：auditing 为 -1 时全部，否则只列该审核状态的
        /// </summary>
        public DataTable GetList(int questionId, int auditing)
        {
            return dal.GetTable("[QuestionId]=@QuestionId" + (auditing == -1 ? "" : " AND [Auditing]=@Auditing"), "[Id] ASC",
                new SqlParameter("@QuestionId", questionId), new SqlParameter("@Auditing", auditing));
        }

        /// <summary>
        /// type 1：审核通过；type 2：设为满意答案（同时视为已审核）
        /// </summary>
        public void Auditing(int id, int type)
        {
            string sql = type == 2 ? "UPDATE [D_Ask_Answer] SET [Accept]=1,[Auditing]=1 WHERE [Id]=@Id" : "UPDATE [D_Ask_Answer] SET [Auditing]=1 WHERE [Id]=@Id";
            SqlHelper.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 问题选定满意答案 answerId 后：问题设为已解决，悬赏的积分给回答的会员
        /// </summary>
        public void UpdateStatus(int questionId, int answerId)
        {
            M_Question question = new B_Question().GetModel(questionId);
            M_Answer answer = dal.GetModel(answerId);
            if (question == null || answer == null || question.Status != 0)
                return;
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Ask_Question] SET [Status]=1 WHERE [Id]=@Id", new SqlParameter("@Id", questionId));
            if (question.Reward > 0 && answer.UserId > 0)
                new B_User().AddIntegral(question.Reward, 0, answer.UserId);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 删除问题的全部回答
        /// </summary>
        public int DeleteItem(int questionId)
        {
            return dal.Delete("[QuestionId]=@QuestionId", new SqlParameter("@QuestionId", questionId));
        }
    }
}
