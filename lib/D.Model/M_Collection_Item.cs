using System;

namespace D.Model
{
    /// <summary>
    /// 采集项目（D_Collection_Item）
    /// </summary>
    public class M_Collection_Item
    {
        public int ItemId { get; set; }
        public string Name { get; set; } = "";
        public string ModelName { get; set; } = "";
        public int ModelId { get; set; }
        public string WebSite { get; set; } = "";
        public string Url { get; set; } = "";
        public string CodeType { get; set; } = "UTF-8";
        public bool IsCreate { get; set; }
        public int Order { get; set; }
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public bool IsHistory { get; set; } = true;
        public bool IsRepeat { get; set; }
        public string InfoCode { get; set; } = "UTF-8";
        public int ClassId { get; set; }
        public string ColId { get; set; } = "";
        public int JianGeTime { get; set; }
        public string FieldNull { get; set; } = "";
    }
}
