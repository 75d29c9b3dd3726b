using System;

namespace D.Model
{
    /// <summary>
    /// 管理员组（D_PowerGroup）：PowerGroupStr、ShopPower、OaPower、ExamPower 为 ",权限名,权限名," ；
    /// InfoStr 为 "模型Id=查看|添加|修改|删除|审核级别,..."，FormStr 为 "表单Id=查看|添加|修改|删除|,..."
    /// </summary>
    public class M_PowerGroup
    {
        public int PowerId { get; set; }
        public string GroupName { get; set; } = "";
        public string GroupDesc { get; set; } = "";
        public string PowerGroupStr { get; set; } = "";
        public string InfoStr { get; set; } = "";
        public string FormStr { get; set; } = "";
        public string ShopPower { get; set; } = "";
        public string OaPower { get; set; } = "";
        public string ExamPower { get; set; } = "";
        /// <summary>
        /// 后台布局方案（D_Iframe 中 ParentId 为 0 的一条）
        /// </summary>
        public int IframeId { get; set; } = 1;
        /// <summary>
        /// 后台风格：1 经典，2 时尚
        /// </summary>
        public int FengGe { get; set; } = 1;
        /// <summary>
        /// 系统组（超级管理员）拥有全部权限
        /// </summary>
        public bool IsSystem { get; set; }
        /// <summary>
        /// 不为 0 时是该管理员的独立权限
        /// </summary>
        public int AdminId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
