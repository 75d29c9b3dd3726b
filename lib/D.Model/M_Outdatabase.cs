using System;

namespace D.Model
{
    /// <summary>
    /// 外部数据库（D_Outdatabase）
    /// </summary>
    public class M_Outdatabase
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Type { get; set; } = "";
        public string Server { get; set; } = "";
        public string Port { get; set; } = "";
        public string Database { get; set; } = "";
        public string UserId { get; set; } = "";
        public string PassWord { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
