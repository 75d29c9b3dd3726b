using System;

namespace D.Model.Survey
{
    /// <summary>
    /// 问卷调查：答卷存在表 D_Survey_U_英文名（D_Survey）
    /// </summary>
    public class M_Survey
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string EnName { get; set; } = "";
        public int UserId { get; set; }
        public string UserName { get; set; } = "";
        public int AdminId { get; set; }
        public int VoteLimitId { get; set; }
        public string AdminTemplate { get; set; } = "";
        public string HtmlTemplate { get; set; } = "";
        public int Skip { get; set; } = 1;
        public string SkipLang { get; set; } = "";
        public string SkipUrl { get; set; } = "";
        public int Integral { get; set; }
        public bool IsValidate { get; set; }
        public bool IsUnlockTime { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool IsStatus { get; set; } = true;
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
