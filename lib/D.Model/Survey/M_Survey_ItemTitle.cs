using System;

namespace D.Model.Survey
{
    /// <summary>
    /// 调查题目的选项（D_Survey_ItemTitle）
    /// </summary>
    public class M_Survey_ItemTitle
    {
        public int Id { get; set; }
        public int SurveyId { get; set; }
        public int ItemId { get; set; }
        public string Title { get; set; } = "";
        public string Style { get; set; } = "";
        public int OrderId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
