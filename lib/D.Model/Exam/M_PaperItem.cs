using System;

namespace D.Exam.Model
{
    /// <summary>
    /// 试卷题型（D_Exam_PaperItem）：ThemeType 1 单选，2 多选，3 不定项（少选得 LessValue），4 填空（ThemeValue 为每空分值），5 判断，6、7、8 问答（单行、多行、编辑器，人工评分）；
    /// ThemeValue 每题分值；HandTheme 手工选的试题编号（逗号分开）
    /// </summary>
    public class M_PaperItem
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public string Title { get; set; } = "";
        public int ThemeType { get; set; } = 1;
        public decimal ThemeValue { get; set; }
        public decimal LessValue { get; set; }
        public int ThemeSource { get; set; } = 1;
        public string HandTheme { get; set; } = "";
        public string AutoTheme { get; set; } = "";
        public int KongNum { get; set; }
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
