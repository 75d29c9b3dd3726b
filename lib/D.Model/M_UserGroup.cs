using System;

namespace D.Model
{
    /// <summary>
    /// 会员组（D_UserGroup）：GroupPower 为组的设置（如 "Status=1,RegIntegral=10,RegPoint=0,RegExpire=365"），InsertPower 为可投稿的栏目（",ColId,"）
    /// </summary>
    public class M_UserGroup
    {
        public int UserGroupId { get; set; }
        public string GroupName { get; set; } = "";
        public int ModelId { get; set; }
        public string GroupPower { get; set; } = "";
        public string InsertPower { get; set; } = "";
        public DateTime AddTime { get; set; } = DateTime.Now;
    }
}
