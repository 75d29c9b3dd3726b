using System;

namespace D.Model.Survey
{
    /// <summary>
    /// 调查的题目：Class 为 radio 单选、listbox 多选、bit 是否，Other 为 1 时带“其他”输入框，BitText 为“是|否”的文字（D_Survey_Item）
    /// </summary>
    public class M_Survey_Item
    {
        public int Id { get; set; }
        public int SurveyId { get; set; }
        public string Title { get; set; } = "";
        public string Class { get; set; } = "radio";
        public string ClassName { get; set; } = "";
        public int Other { get; set; }
        public string BitText { get; set; } = "";
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
