using System;

namespace D.Model
{
    /// <summary>
    /// 会员（D_User）：PassWord 为密码的 MD5，Answer 为提示答案的 MD5；ErrorNum/ErrorTime 为连续登录错误次数和禁止登录到的时间；
    /// Status 1 已认证、0 待认证（RegConfirm 为邮件认证码）；模型 ModelId 的扩展字段在会员模型表（如 D_User_Person）中
    /// </summary>
    public class M_User
    {
        public int UserId { get; set; }
        public string UserName { get; set; } = "";
        public string PassWord { get; set; } = "";
        public string Question { get; set; } = "";
        public string Answer { get; set; } = "";
        public string NickName { get; set; } = "";
        public string Email { get; set; } = "";
        public int IsEmail { get; set; }
        public string Mobile { get; set; } = "";
        public int IsMobile { get; set; }
        public int ParentId { get; set; }
        public int UserGroupId { get; set; }
        public int ModelId { get; set; }
        public int Integral { get; set; }
        public decimal Point { get; set; }
        public decimal Money { get; set; }
        public DateTime Expire { get; set; } = DateTime.Now;
        public int LoginNum { get; set; }
        public bool IsLock { get; set; }
        public string LastLoginIP { get; set; } = "";
        public DateTime LastLoginTime { get; set; } = DateTime.Now;
        public DateTime RegTime { get; set; } = DateTime.Now;
        public int ErrorNum { get; set; }
        public DateTime ErrorTime { get; set; } = DateTime.Now;
        public string RegConfirm { get; set; } = "";
        public int Status { get; set; }
        public string OpenLogin { get; set; } = "";
        public int LoginType { get; set; }
        public string Session { get; set; } = "";
        public string UserFace { get; set; } = "";
    }
}
