using System;

namespace D.Model
{
    /// <summary>
    /// 会员的好友（D_UserFriend）：GroupId 为会员自己的好友分组编号
    /// </summary>
    public class M_UserFriend
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int FriendId { get; set; }
        public string FriendName { get; set; } = "";
        public int GroupId { get; set; }
        public DateTime AddTime { get; set; }
    }
}
