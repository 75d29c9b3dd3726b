using System;

namespace D.OA.Model
{
    /// <summary>
    /// 办公文件（D_OA_File）：filePath 相对上传目录 oa/ 的路径；IsPersonal 放在个人文件夹 PerFolderId，IsDepartment 放在部门文件夹 DepFolderId
    /// </summary>
    public class M_File
    {
        public int Id { get; set; }
        public string fileName { get; set; } = "";
        public string filePath { get; set; } = "";
        public string fileSize { get; set; } = "";
        public string fileNumber { get; set; } = "";
        public bool IsPersonal { get; set; }
        public bool IsDepartment { get; set; }
        public int PerFolderId { get; set; }
        public int DepFolderId { get; set; }
        public int AdminId { get; set; }
        public string TrueName { get; set; } = "";
        public int DepartmentId { get; set; }
        public string Content { get; set; } = "";
        public DateTime AddTime { get; set; }
    }
}
