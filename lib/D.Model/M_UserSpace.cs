using System;

namespace D.Model
{
    /// <summary>
    /// 会员空间（D_UserSpace，每个会员一个）：TemplateId 空间模板，Domain 二级域名，Code 统计代码等，IsShow 1 开放（D_UserSpace）
    /// </summary>
    public class M_UserSpace
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Title { get; set; } = "";
        public int TemplateId { get; set; }
        public int IsShow { get; set; } = 1;
        public string Code { get; set; } = "";
        public string Domain { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
