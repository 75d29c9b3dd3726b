using System;

namespace D.Model
{
    /// <summary>
    /// 表单内容页（D_FormInfo）：表单 TableName 的信息按模板 Template 显示，IsCreateHtml 时生成到 Folder 下
    /// （InfoSaveDir 目录方式、ExpandName 扩展名、FileUsingType 文件名方式）
    /// </summary>
    public class M_FormInfo
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string TableName { get; set; } = "";
        public string Template { get; set; } = "";
        public string Folder { get; set; } = "";
        public int InfoSaveDir { get; set; }
        public int FileUsingType { get; set; }
        public string ExpandName { get; set; } = "";
        public bool IsCreateHtml { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
