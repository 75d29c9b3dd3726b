using System;

namespace D.Model
{
    /// <summary>
    /// 子站点（D_Domain）
    /// </summary>
    public class M_Domain
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Domain { get; set; } = "";
        public string OtherDomain { get; set; } = "";
        public string ClassName { get; set; } = "";
        public int ClassId { get; set; }
        public string SitePath { get; set; } = "";
        public string KeyWords { get; set; } = "";
        public string Description { get; set; } = "";
        public string Folder { get; set; } = "";
        public string Leixing { get; set; } = "";
        public string Port { get; set; } = "";
        public string Datasource { get; set; } = "";
        public string DataName { get; set; } = "";
        public string DataUsername { get; set; } = "";
        public string DataPassword { get; set; } = "";
        public bool IsData { get; set; }
        public bool IsUser { get; set; }
        public string Databasepath { get; set; } = "";
        public string Letter { get; set; } = "";
        public string Province { get; set; } = "";
        public int ProvinceId { get; set; }
        public string City { get; set; } = "";
        public int CityId { get; set; }
        public string Area { get; set; } = "";
        public int AreaId { get; set; }
        public string Files { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
