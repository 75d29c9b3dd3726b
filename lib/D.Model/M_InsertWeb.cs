using System;

namespace D.Model
{
    /// <summary>
    /// 模型的前台投稿界面（D_InsertWeb）
    /// </summary>
    public class M_InsertWeb
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string ModelName { get; set; } = "";
        public string TableName { get; set; } = "";
        public DateTime AddTime { get; set; }
        public string Html { get; set; } = "";
    }
}
