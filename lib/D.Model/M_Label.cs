using System;

namespace D.Model
{
    /// <summary>
    /// 普通标签（D_Label），Name 形如 {D_L_名称}
    /// </summary>
    public class M_Label
    {
        public int LabelId { get; set; }
        public string Name { get; set; } = "";
        public string Html { get; set; } = "";
            public int ClassId { get; set; }
        /// <summary>
        /// 1 为自由标签，2 为由标签向导生成的列表类标签
        /// </summary>
        public int TypeId { get; set; } = 1;
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
}
}
