using System;
using System.Data;
using System.Data.SqlClient;
using D.Conn;

namespace D.Chat.BLL
{
    /// <summary>
    /// 在线会员（D_UserOnline）：聊天页面轮询时记下会员最后在线的时间，超过 Minutes 分钟未轮询的不算在线
    /// </summary>
    public class B_UserOnline
    {
        public const int Minutes = 2;

        /// <summary>
        /// 记下会员此刻在线
        /// </summary>
        public void SetOnline(int userId, string userName)
        {
            if (SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_UserOnline] SET [LastTime]=GETDATE() WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId)) == 0)
                SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_UserOnline] ([UserId],[UserName],[LastTime]) VALUES (@UserId,@UserName,GETDATE())", new SqlParameter("@UserId", userId), new SqlParameter("@UserName", userName));
        }

        /// <summary>
        /// 在线的会员（列 UserId、UserName），按用户名
        /// </summary>
        public DataTable GetOnline()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT [UserId],[UserName] FROM [D_UserOnline] WHERE [LastTime]>=@Time ORDER BY [UserName]", new SqlParameter("@Time", DateTime.Now.AddMinutes(-Minutes)));
        }

        /// <summary>
        /// 会员下线
        /// </summary>
        public void Delete(int userId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_UserOnline] WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId));
        }
    }
}
