using System;

namespace D.Model
{
    /// <summary>
    /// 样式（D_Style）
    /// </summary>
    public class M_Style
    {
        public int StyleId { get; set; }
        public string Name { get; set; } = "";
        public string TableName { get; set; } = "";
        public int ClassId { get; set; }
        public int UseType { get; set; }
        public string Html { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    /// <summary>
    /// 样式的用途（M_Style.UseType）；负数为不属于模型的样式（-1 表单、-2 公共样式、-3 用户信息、-10 数据字典...）
    /// </summary>
    public enum Style_UseType
    {
        栏目 = 1,
        栏目导航 = 2,
        终级栏目导航 = 3,
        模型内容 = 4
    }
}
