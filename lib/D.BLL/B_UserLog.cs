using System;
using System.Data.SqlClient;
using D.IDAL;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员日志（D_UserLog）
    /// </summary>
    public class B_UserLog
    {
        private ITable<UserLogRow> dal = new Table<UserLogRow>("D_UserLog", "Id");

        /// <summary>
        /// 按主键删除用的行（本类只删除）
        /// </summary>
        private class UserLogRow
        {
            public int Id { get; set; }
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 删除指定天数以前的日志
        /// </summary>
        public int DeleteDay(int days)
        {
            return dal.Delete("[AddTime]<@Time", new SqlParameter("@Time", DateTime.Now.AddDays(-days)));
        }

        /// <summary>
        /// 记一条会员日志（logType 如 Login），integral 为这次得到的积分
        /// </summary>
        public void Add(int userId, string userName, string logType, string content, int integral)
        {
            D.Conn.SqlHelper.ExecuteNonQuery(System.Data.CommandType.Text, "INSERT INTO [D_UserLog] ([UserId],[UserName],[LogType],[Content],[Integral],[Ip],[AddTime]) VALUES (@UserId,@UserName,@LogType,@Content,@Integral,@Ip,GETDATE())",
                new SqlParameter("@UserId", userId), new SqlParameter("@UserName", userName ?? ""), new SqlParameter("@LogType", logType ?? ""), new SqlParameter("@Content", content ?? ""),
                new SqlParameter("@Integral", integral), new SqlParameter("@Ip", D.Common.Function.GetIp()));
        }
    }
}
