using System;

namespace D.Model
{
    /// <summary>
    /// 会员（D_User）：内容模块只用到编号、所属会员模型；其余字段由会员模块补上
    /// </summary>
    public class M_User
    {
        public int UserId { get; set; }
        public string UserName { get; set; } = "";
        public int ModelId { get; set; }
        public int GroupId { get; set; }
        public DateTime AddTime { get; set; }
    }
}
