using System;

namespace D.Model
{
    /// <summary>
    /// VS free 标签（D_VSLabel），Name 形如 {D_VS_名称}
    /// </summary>
    public class M_VSLabel
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
    }
}
