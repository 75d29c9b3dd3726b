using System;

namespace D.OA.Model
{
    /// <summary>
    /// 内部邮件（D_OA_Email）：发件人的一份（TypeId 2 发件箱、3 草稿箱）和每个收件人的一份（1 收件箱）；4 回收站
    /// </summary>
    public class M_Email
    {
        public int Id { get; set; }
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public int SendId { get; set; }
        public string SendName { get; set; } = "";
        public DateTime SendTime { get; set; }
        public int ReceiveId { get; set; }
        public string ReceiveDepartment { get; set; } = "";
        public string ReceiveDepartmentId { get; set; } = "";
        public string ReceiveUser { get; set; } = "";
        public string ReceiveUserId { get; set; } = "";
        public string SendFile { get; set; } = "";
        public bool IsRead { get; set; }
        public int TypeId { get; set; }
    }
}
