using System;

namespace D.Model
{
    /// <summary>
    /// 会员积分等级（D_UserGrade）：Grade 为各级 "名称|图片|排序|积分"，以逗号分隔；IsSystem 为系统内置（不能删除）
    /// </summary>
    public class M_UserGrade
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public bool IsEnabled { get; set; } = true;
        public bool IsSystem { get; set; }
        public string Grade { get; set; } = "";
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
