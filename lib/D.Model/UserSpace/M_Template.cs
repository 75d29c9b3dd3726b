using System;

namespace D.UserSpace.Model
{
    /// <summary>
    /// 空间模板（D_UserSpace_Template）：Image 在上传目录 userspace/ 下，Folder 模板文件夹，UserGroup 可用的会员组 ",1,2,"
    /// </summary>
    public class M_Template
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string Image { get; set; } = "";
        public string Folder { get; set; } = "";
        public string UserGroup { get; set; } = ",";
        public bool IsShow { get; set; } = true;
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
