using System;
using System.Data;
using System.Data.SqlClient;
using D.Common;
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
        /// 问题选定满意答案 answerId 后：问题设为已解决，悬赏（按问答设置的悬赏方式）给回答的会员
        /// </summary>
        public void UpdateStatus(int questionId, int answerId)
        {
            M_Question question = new B_Question().GetModel(questionId);
            M_Answer answer = dal.GetModel(answerId);
            if (question == null || answer == null || question.Status != 0)
                return;
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Ask_Question] SET [Status]=1 WHERE [Id]=@Id", new SqlParameter("@Id", questionId));
            if (question.Reward > 0 && answer.UserId > 0)
                B_Question.AddReward(new B_Site().GetModel().Reward, answer.UserId, question.Reward);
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

        /// <summary>
        /// 回答问题 questionId：当前会员（问答设置允许游客回答时可为游客）；已解决、已关闭的问题不能再回答；问答设置要求审核时回答待审核；
        /// 会员每个回答得问答设置的奖励（金钱、点券、积分）。成功返回空串，否则返回提示
        /// </summary>
        public string Answer(M_Site site, int questionId, string content)
        {
            D.Model.M_User user = new B_User().GetLoginModel();
            if (user == null && !site.GuestAnswer)
                return "请先登录会员再回答";
            M_Question question = new B_Question().GetModel(questionId);
            if (question == null || question.Auditing == 0)
                return "指定内容不存在";
            if (question.Status != 0)
                return "该问题" + B_Question.GetStatus(question.Status.ToString()) + "，不能再回答";
            if (string.IsNullOrEmpty(content) || content.Trim().Length == 0)
                return "请输入回答内容";
            M_Answer model = new M_Answer
            {
                QuestionId = questionId, UserId = user == null ? 0 : user.UserId, Content = Function.HtmlEncode(content.Trim()),
                Auditing = site.AnswerAuditing == 1 ? 0 : 1, Ip = Function.GetIp(), AddTime = DateTime.Now
            };
            dal.Add(model);
            new B_Question().UpdateReply(questionId, DateTime.Now, 0, 1, 1);
            if (user != null)
            {
                new B_User().AddMoney(site.AnswerMoney, user.UserId);
                new B_User().AddIntegral(site.AnswerIntegral, site.AnswerPoint, user.UserId);
            }
            return string.Empty;
        }
    }
}
