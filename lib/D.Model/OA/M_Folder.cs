using System;

namespace D.OA.Model
{
    /// <summary>
    /// 办公文件夹（D_OA_Folder）：TypeId 1 个人文件夹，2 部门文件夹；ParentId 上级文件夹
    /// </summary>
    public class M_Folder
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Number { get; set; } = "";
        public string Content { get; set; } = "";
        public int TypeId { get; set; }
        public int AdminId { get; set; }
        public string TrueName { get; set; } = "";
        public int DepartmentId { get; set; }
        public int ParentId { get; set; }
        public DateTime AddTime { get; set; }
    }
}
