using System;

namespace D.Model
{
    /// <summary>
    /// 录入界面的自定义代码（D_Aspxcs）
    /// </summary>
    public class M_Aspxcs
    {
        public int Id { get; set; }
        public int TypeId { get; set; }
        public int TableId { get; set; }
        public string Code { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
