using System;

namespace D.Model
{
    /// <summary>
    /// 友情链接：Linktype 1 文字 2 图片；Status 1 提交申请 2 审核中 3 正常（D_Link）
    /// </summary>
    public class M_Link
    {
        public int Id { get; set; }
        public string SiteName { get; set; } = "";
        public string Url { get; set; } = "";
        public string Info { get; set; } = "";
        public int OrderId { get; set; }
        public int Linktype { get; set; } = 1;
        public string LogoUrl { get; set; } = "";
        public bool IsRecommend { get; set; }
        public int Status { get; set; } = 1;
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
