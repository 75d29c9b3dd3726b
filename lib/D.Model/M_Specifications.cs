using System;

namespace D.Model
{
    /// <summary>
    /// 商品规格（D_Specifications）：ShowType 显示方式，Content 为 "值|图片|序号|编号" 用逗号分开
    /// </summary>
    public class M_Specifications
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int ShowType { get; set; }
        public string Content { get; set; } = "";
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
