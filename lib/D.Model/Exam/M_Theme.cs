using System;

namespace D.Exam.Model
{
    /// <summary>
    /// 试题（D_Exam_Theme）：TypeValue 为 select（SelectType 1 单选，2 多选，3 不定项）、bool（判断）、input（填空，题目中 {input_n}）、
    /// char/nvarchar/ntext（问答）；选择题的选项在 Content 中以 ☂ 分开，答案为字母（多选逗号分开）
    /// </summary>
    public class M_Theme
    {
        public int Id { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; } = "";
        public string Question { get; set; } = "";
        public string TypeValue { get; set; } = "select";
        public int SelectType { get; set; }
        public int SelectLetter { get; set; }
        public int ShowRows { get; set; }
        public string Kaodian { get; set; } = "";
        public string Parse { get; set; } = "";
        public string Content { get; set; } = "";
        public string Answer { get; set; } = "";
        public string Soft { get; set; } = "";
        public int IsAlone { get; set; }
        public int Difficult { get; set; }
        public int Status { get; set; }
        public int UserId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
