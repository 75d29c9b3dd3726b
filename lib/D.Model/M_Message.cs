using System;

namespace D.Model
{
    /// <summary>
    /// 短消息（D_Message）：IsAllUser 为发给全部会员；SendDel、ReceiveDel 为发件人、收件人已删除
    /// </summary>
    public class M_Message
    {
        public int Id { get; set; }
        public int SendId { get; set; }
        public string Sender { get; set; } = "";
        public int ReceiveId { get; set; }
        public string Receiver { get; set; } = "";
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public bool IsRead { get; set; }
        public bool IsAllUser { get; set; }
        public bool IsDraft { get; set; }
        public int SendDel { get; set; }
        public int ReceiveDel { get; set; }
        public string DeleteUser { get; set; } = "";
        public DateTime AddTime { get; set; } = DateTime.Now;
        /// <summary>
        /// 发给会员组的（UserGroupId）；ReadUser 为读过的会员
        /// </summary>
        public string ReadUser { get; set; } = "";
        public int UserGroupId { get; set; }
    }
}
