using System;

namespace D.Model
{
    /// <summary>
    /// 数据源：本站表或外部数据库（Conn 为 D_Outdatabase 的 Id）上的查询（D_DataSource）
    /// </summary>
    public class M_DataSource
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int ClassId { get; set; }
        public int Type { get; set; }
        public string Conn { get; set; } = "";
        public string HostTable { get; set; } = "";
        public string HostTableField { get; set; } = "";
        public string GuestTable { get; set; } = "";
        public string GuestTableField { get; set; } = "";
        public string InnerJoin { get; set; } = "";
        public string Where { get; set; } = "";
        public string Order { get; set; } = "";
        public int TopNum { get; set; }
        public string Sql { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
