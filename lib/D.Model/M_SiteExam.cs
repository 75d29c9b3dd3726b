namespace D.Model
{
    /// <summary>
    /// 考试系统设置（D_SiteExam 中的一条）：Folder 考试页面的目录，Template 首页模板；Integral、Point 会员试题审核通过后奖励的积分、点数
    /// </summary>
    public class M_SiteExam
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Template { get; set; } = "";
        public bool IsCreatePage { get; set; }
        public string ExpandName { get; set; } = "html";
        public string Folder { get; set; } = "exam";
        public string KeyWords { get; set; } = "";
        public string Description { get; set; } = "";
        public int Integral { get; set; }
        public int Point { get; set; }
        public bool ShowIntegral { get; set; }
        public bool ShowPoint { get; set; }
        public string AnswerTitle { get; set; } = "";
        public bool TransitionPage { get; set; }
        public string TransitionExpandName { get; set; } = "html";
        public string TransitionTemplate { get; set; } = "";
        public string MobileTemplate { get; set; } = "";
        public string MobileTransitionTemplate { get; set; } = "";
    }
}
