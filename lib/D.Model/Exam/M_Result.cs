using System;

namespace D.Exam.Model
{
    /// <summary>
    /// 考试结果（D_Exam_Result）：Theme "题型=试题,试题;..."；Result（DES 加密）"题型@试题=答案&amp;...;..."；
    /// ThemeScore "题型@试题=得分&amp;...;..."；Subtotal "题型=小计;..."；Number 本次考试的编号
    /// </summary>
    public class M_Result
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; } = "";
        public int ItemId { get; set; }
        public string ItemName { get; set; } = "";
        public string Number { get; set; } = "";
        public string Theme { get; set; } = "";
        public string Result { get; set; } = "";
        public string ThemeScore { get; set; } = "";
        public string Subtotal { get; set; } = "";
        public decimal TotalScore { get; set; }
        public int Status { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
