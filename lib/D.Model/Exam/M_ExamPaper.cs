using System;

namespace D.Exam.Model
{
    /// <summary>
    /// 试卷（D_Exam_Paper）：Type 1 为定时考试（StartTime 至 EndTime，提前 AdvanceTime 分钟发卷，开考 BelateTime 分钟后禁考，
    /// 结束后 DelayTime 分钟内仍可交卷）；TimeLimit 考试时长（分钟）；Power 2 所有会员，3 UserGroup 中的会员组，4 PowerUserId 中的会员；
    /// AnswerNum 每人可交卷次数（0 不限）；Integral、Point 开考时扣的积分、点数（负数为奖励，见 B_ExamPaper.CheckKouFei）
    /// </summary>
    public class M_ExamPaper
    {
        public int ItemId { get; set; }
        public string Name { get; set; } = "";
        public string Number { get; set; } = "";
        public int ColId { get; set; }
        public string ColName { get; set; } = "";
        public int SaveDir { get; set; }
        public int FileName { get; set; }
        public int TimeLimit { get; set; }
        public int TotalFraction { get; set; }
        public int HeGeFraction { get; set; }
        public int Type { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int AdvanceTime { get; set; }
        public int BelateTime { get; set; }
        public int DelayTime { get; set; }
        public int Power { get; set; } = 2;
        public string UserGroup { get; set; } = "";
        public string PowerUser { get; set; } = "";
        public string PowerUserId { get; set; } = "";
        public int AnswerNum { get; set; }
        public string Template { get; set; } = "";
        public string TransitionTemplate { get; set; } = "";
        public string MobileTemplate { get; set; } = "";
        public string MobileTransitionTemplate { get; set; } = "";
        public bool IsCreateTransition { get; set; }
        public bool IsThemeSave { get; set; }
        public int Integral { get; set; }
        public decimal Point { get; set; }
        public int RandomTime { get; set; }
        public string Image { get; set; } = "";
        public string KeyWords { get; set; } = "";
        public string Description { get; set; } = "";
        public int Click { get; set; }
        public int IsStart { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
