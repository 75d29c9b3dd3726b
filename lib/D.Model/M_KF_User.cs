using System;

namespace D.Model
{
    /// <summary>
    /// 在线客服人员（D_KF_User）：PassWord 为 MD5
    /// </summary>
    public class M_KF_User
    {
        public int UserId { get; set; }
        public string UserName { get; set; } = "";
        public string PassWord { get; set; } = "";
        public string Name { get; set; } = "";
        public string Number { get; set; } = "";
        public string TrueName { get; set; } = "";
        public string Tel { get; set; } = "";
        public string Email { get; set; } = "";
        public string Address { get; set; } = "";
        public string Welcome { get; set; } = "";
        public string Content { get; set; } = "";
        public bool IsOnline { get; set; } = false;
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
