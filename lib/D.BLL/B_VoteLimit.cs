using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 投票限制方案（D_VoteLimit）
    /// </summary>
    public class B_VoteLimit
    {
        /// <summary>
        /// 全部方案（列 Id、Name）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_VoteLimit] ORDER BY [Id]");
        }

        private ITable<M_VoteLimit> dal = new Table<M_VoteLimit>("D_VoteLimit", "Id");

        public M_VoteLimit GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public int Add(M_VoteLimit model)
        {
            return dal.Add(model);
        }

        public bool Update(M_VoteLimit model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 能否投票：可以时返回 "cbj"，否则返回原因（时间之外、会员组不在方案内）
        /// </summary>
        public string GetVotePower(int id)
        {
            M_VoteLimit model = dal.GetModel(id);
            if (model == null)
                return "cbj";
            if (model.IsUnlockTime && DateTime.Now < model.StartTime)
                return "投票还没有开始";
            if (model.IsUnlockTime && DateTime.Now > model.EndTime)
                return "投票已经结束";
            B_User bllUser = new B_User();
            if (!model.IsGuest && (model.GroupIdStr ?? ",").Trim(',').Length > 0 && bllUser.IsLogin()
                && model.GroupIdStr.IndexOf("," + bllUser.GetLoginModel().UserGroupId + ",") == -1)
                return "你所在的会员组不能投票";
            return "cbj";
        }

        /// <summary>
        /// 是否已投过票：游客按 Cookie（Type 1）、IP（Type 2）或两者（Type 3），会员按会员；IsReset 时 Minutes 分钟后可再投
        /// </summary>
        public bool GetUserIsVote(string tableName, int id, string fieldName, int voteLimitId)
        {
            M_VoteLimit model = dal.GetModel(voteLimitId);
            if (model == null)
                return false;
            string where = "[TableName]=@TableName AND [InfoId]=@InfoId AND [FieldName]=@FieldName";
            if (model.IsReset)
                where += " AND [AddTime]>@Since";
            string who;
            object value;
            if (model.IsGuest)
            {
                if (model.Type != 2 && HttpContext.Current.Request.Cookies["ObriLin_Vote_" + tableName.ToLower() + "_" + fieldName.ToLower() + "_" + id] != null)
                    return true;
                if (model.Type == 1)
                    return false;
                who = " AND [Ip]=@Who";
                value = Function.GetIp();
            }
            else
            {
                B_User bllUser = new B_User();
                if (!bllUser.IsLogin())
                    return false;
                who = " AND [UserId]=@Who";
                value = bllUser.GetLoginModel().UserId;
            }
            object n = SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM [D_VoteLog] WHERE " + where + who,
                new SqlParameter("@TableName", tableName), new SqlParameter("@InfoId", id), new SqlParameter("@FieldName", fieldName),
                new SqlParameter("@Since", DateTime.Now.AddMinutes(-model.Minutes)), new SqlParameter("@Who", value));
            return Convert.ToInt32(n) > 0;
        }

        /// <summary>
        /// 记下一次投票（会员、表、记录、字段、IP）
        /// </summary>
        public void AddVoteLog(int userId, string tableName, int id, string fieldName, string ip)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_VoteLog] ([UserId],[TableName],[InfoId],[FieldName],[Ip],[AddTime]) VALUES (@UserId,@TableName,@InfoId,@FieldName,@Ip,GETDATE())",
                new SqlParameter("@UserId", userId), new SqlParameter("@TableName", tableName), new SqlParameter("@InfoId", id),
                new SqlParameter("@FieldName", fieldName), new SqlParameter("@Ip", ip));
        }
    }
}
