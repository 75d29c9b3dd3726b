using System;

namespace D.Model
{
    /// <summary>
    /// 会员组（D_UserGroup）
    /// </summary>
    public class M_UserGroup
    {
        public int UserGroupId { get; set; }
        public string GroupName { get; set; } = "";
        public int ModelId { get; set; }
        public string GroupPower { get; set; } = "";
        public string InsertPower { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
