using System;

namespace D.Model
{
    /// <summary>
    /// 管理员（D_Admin）
    /// </summary>
    public class M_Admin
    {
        public int AdminId { get; set; }
        public string UserName { get; set; } = "";
        /// <summary>
        /// 库中为 MD5 32 位；登录取得的模型（GetModel(用户名, 密码)、GetLoginModel）为登录时输入的密码
        /// </summary>
        public string PassWord { get; set; } = "";
        public string TrueName { get; set; } = "";
        public int GroupId { get; set; }
        public string GroupName { get; set; } = "";
        /// <summary>
        /// 独立权限时的管理员组（D_PowerGroup 中 AdminId 为本管理员的一条）
        /// </summary>
        public int PowerId { get; set; }
        public bool IsCustomPower { get; set; }
        public bool IsLock { get; set; }
        /// <summary>
        /// 是否允许登录后台
        /// </summary>
        public bool IsLogin { get; set; } = true;
        public int LoginNum { get; set; }
        public DateTime LastLoginTime { get; set; }
        public string LastLoginIp { get; set; } = "";
        public DateTime AddTime { get; set; }
        public string Email { get; set; } = "";
        public int AddGroup { get; set; }
        /// <summary>
        /// 1 只管理自己添加的信息
        /// </summary>
        public int IsMyData { get; set; }
        public int ParentId { get; set; }
        public string Portrait { get; set; } = "";
        public string Session { get; set; } = "";
        public string Department { get; set; } = "";
        public int DepartmentId { get; set; }
        public string Post { get; set; } = "";
        public int PostId { get; set; }
        public string Sex { get; set; } = "";
        public string Number { get; set; } = "";
        public string WorkTel { get; set; } = "";
        public string Fax { get; set; } = "";
        public DateTime Birthday { get; set; }
        public string Mobile { get; set; } = "";
        public string Address { get; set; } = "";
        public string Zipcode { get; set; } = "";
        public string Education { get; set; } = "";
        public string Positional { get; set; } = "";
        public int IsPost { get; set; }
    }
}
