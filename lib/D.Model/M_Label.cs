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
    }
}
