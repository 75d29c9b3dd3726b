using System;

namespace D.Model
{
    /// <summary>
    /// 会员的收藏（D_UserFavorite）
    /// </summary>
    public class M_UserFavorite
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string title { get; set; } = "";
        public string url { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdatTime { get; set; }
    }
}
