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

        /// <summary>
        /// 提问：当前会员（问答设置允许游客提问时可为游客）在分类 classId 中提问，悬赏 reward 按问答设置的悬赏方式（金钱、点券、积分）
        /// 从提问者的账户中扣除；问答设置要求审核时问题待审核。成功返回空串（id 为新问题的编号），否则返回提示
        /// </summary>
        public string Ask(M_Site site, int classId, string title, string content, int reward, out int id)
        {
            id = 0;
            D.Model.M_User user = new B_User().GetLoginModel();
            if (user == null && !site.GuestQuestion)
                return "请先登录会员再提问";
            M_Class askClass = new B_Class().GetModel(classId);
            if (askClass == null)
                return "指定分类不存在";
            if (string.IsNullOrEmpty(title) || title.Trim().Length == 0)
                return "请输入问题标题";
            if (reward < 0 || (reward > 0 && user == null))
                return "游客不能悬赏";
            if (reward > (site.Reward == 1 ? user?.Money : site.Reward == 2 ? user?.Point : user?.Integral))
                return "您的" + RewardName(site.Reward) + "不足";
            if (reward > 0)
                AddReward(site.Reward, user.UserId, -reward);
            M_Question model = new M_Question
            {
                ClassId = classId, ClassName = askClass.CnName, UserId = user == null ? 0 : user.UserId, Title = Function.HtmlEncode(title.Trim()),
                Content = Function.HtmlEncode(content ?? ""), Reward = reward, Auditing = site.QuestAuditing == 1 ? 0 : 1, Ip = Function.GetIp(),
                AddTime = DateTime.Now, ReplyTime = DateTime.Now
            };
            id = dal.Add(model);
            return string.Empty;
        }

        /// <summary>
        /// 悬赏方式（问答设置的 Reward）的名称：1 金钱，2 点券（会员设置的点券名称），其余积分
        /// </summary>
        public static string RewardName(int reward)
        {
            return reward == 1 ? "金钱" : reward == 2 ? new B_SiteUser().GetModel().PointName : "积分";
        }

        /// <summary>
        /// 按悬赏方式 reward（1 金钱 2 点券 3 积分）给会员 userId 加 amount（可为负数）
        /// </summary>
        public static void AddReward(int reward, int userId, int amount)
        {
            if (reward == 1)
                new B_User().AddMoney(amount, userId);
            else
                new B_User().AddIntegral(reward == 2 ? 0 : amount, reward == 2 ? amount : 0, userId);
        }
    }
}
