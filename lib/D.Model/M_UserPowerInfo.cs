using System;

namespace D.Model
{
    /// <summary>
    /// 信息权限（D_UserPowerInfo）：模型 TableName 的信息对会员显示什么。PowerType 1 只看是否登录，2 还看会员组（UserGroup 为 |组编号|组编号|）；
    /// 有权限时显示 PowerShow，未登录时 NoLoginShow，无权限时 NoPowerShow（其中 {D_F_字段名} 为信息的字段值）
    /// </summary>
    public class M_UserPowerInfo
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string ModelName { get; set; } = "";
        public string TableName { get; set; } = "";
        public int PowerType { get; set; } = 1;
        public string UserGroup { get; set; } = "";
        public string PowerShow { get; set; } = "";
        public string NoLoginShow { get; set; } = "";
        public string NoPowerShow { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
