using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员的好友（D_UserFriend）与好友分组（D_UserFriendGroup）：每个会员一行分组，GroupName 为 "编号|组名"，以逗号分隔；
    /// 1 陌生人、2 我的好友为默认分组，不能修改和删除
    /// </summary>
    public class B_UserFriend
    {
        private const string DefaultGroups = "1|陌生人,2|我的好友";
        private ITable<M_UserFriend> dal = new Table<M_UserFriend>("D_UserFriend", "Id");

        /// <summary>
        /// 新会员的默认好友分组
        /// </summary>
        public void AddFriendGroup(int userId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_UserFriendGroup] ([UserId],[GroupName],[AddTime]) VALUES (@UserId,@GroupName,GETDATE())", new SqlParameter("@UserId", userId), new SqlParameter("@GroupName", DefaultGroups));
        }

        public int Add(M_UserFriend model)
        {
            return dal.Add(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// friendId 是否已是 userId 的好友
        /// </summary>
        public bool Exists(int userId, int friendId)
        {
            return dal.Count("[UserId]=@UserId AND [FriendId]=@FriendId", new SqlParameter("@UserId", userId), new SqlParameter("@FriendId", friendId)) > 0;
        }

        /// <summary>
        /// 会员的全部好友
        /// </summary>
        public DataTable GetAll(int userId)
        {
            return dal.GetTable("[UserId]=@UserId", "[Id] ASC", new SqlParameter("@UserId", userId));
        }

        /// <summary>
        /// 会员的分组（列 Id、Name）
        /// </summary>
        public DataTable GetTableFriendGroup(int userId)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            foreach (KeyValuePair<int, string> g in GetGroups(userId))
                dt.Rows.Add(g.Key, g.Value);
            return dt;
        }

        public string GetFriendGroupName(int userId, int id)
        {
            string name;
            return GetGroups(userId).TryGetValue(id, out name) ? name : "";
        }

        /// <summary>
        /// 分组里的好友数
        /// </summary>
        public int GetFriendGroupFriendNum(int userId, int id)
        {
            return dal.Count("[UserId]=@UserId AND [GroupId]=@GroupId", new SqlParameter("@UserId", userId), new SqlParameter("@GroupId", id));
        }

        /// <summary>
        /// 新建分组，编号为已有的最大编号加 1
        /// </summary>
        public void AddFriendGroup(int userId, string groupName)
        {
            SortedDictionary<int, string> groups = GetGroups(userId);
            int id = 0;
            foreach (int k in groups.Keys)
                id = k;
            groups.Add(id + 1, groupName);
            SaveGroups(userId, groups);
        }

        public void UpdateFriendGroup(int userId, int id, string groupName)
        {
            SortedDictionary<int, string> groups = GetGroups(userId);
            if (id > 2 && groups.ContainsKey(id))
            {
                groups[id] = groupName;
                SaveGroups(userId, groups);
            }
        }

        /// <summary>
        /// 删除分组，组里的好友移到“我的好友”
        /// </summary>
        public void DelFriendGroup(int userId, int id)
        {
            SortedDictionary<int, string> groups = GetGroups(userId);
            if (id > 2 && groups.Remove(id))
            {
                SaveGroups(userId, groups);
                SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_UserFriend] SET [GroupId]=2 WHERE [UserId]=@UserId AND [GroupId]=@GroupId", new SqlParameter("@UserId", userId), new SqlParameter("@GroupId", id));
            }
        }

        private SortedDictionary<int, string> GetGroups(int userId)
        {
            object value = SqlHelper.ExecuteScalar(CommandType.Text, "SELECT [GroupName] FROM [D_UserFriendGroup] WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId));
            SortedDictionary<int, string> groups = new SortedDictionary<int, string>();
            foreach (string g in (value == null || value == System.DBNull.Value ? DefaultGroups : value.ToString()).Split(','))
            {
                string[] v = g.Split(new[] { '|' }, 2);
                if (v.Length == 2)
                    groups[int.Parse(v[0])] = v[1];
            }
            return groups;
        }

        private void SaveGroups(int userId, SortedDictionary<int, string> groups)
        {
            List<string> list = new List<string>();
            foreach (KeyValuePair<int, string> g in groups)
                list.Add(g.Key + "|" + g.Value.Replace(",", "，").Replace("|", "｜"));
            string value = string.Join(",", list.ToArray());
            if (SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_UserFriendGroup] SET [GroupName]=@GroupName WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId), new SqlParameter("@GroupName", value)) == 0)
                SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_UserFriendGroup] ([UserId],[GroupName],[AddTime]) VALUES (@UserId,@GroupName,GETDATE())", new SqlParameter("@UserId", userId), new SqlParameter("@GroupName", value));
        }
    }
}
