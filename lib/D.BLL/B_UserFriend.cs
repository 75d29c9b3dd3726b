using System.Data;
using System.Data.SqlClient;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 会员的好友与好友分组（D_UserFriendGroup）
    /// </summary>
    public class B_UserFriend
    {
        /// <summary>
        /// 新会员的默认好友分组
        /// </summary>
        public void AddFriendGroup(int userId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_UserFriendGroup] ([UserId],[GroupName],[AddTime]) VALUES (@UserId,N'我的好友',GETDATE())", new SqlParameter("@UserId", userId));
        }
    }
}
