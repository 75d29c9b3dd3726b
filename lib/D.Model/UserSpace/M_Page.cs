using System;

namespace D.UserSpace.Model
{
    /// <summary>
    /// 空间页面（D_UserSpace_Page）：EnName 生成的文件名，Template 模板文件，PageType 页面类型，ModelId 页面列出的内容模型
    /// </summary>
    public class M_Page
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string EnName { get; set; } = "";
        public string Template { get; set; } = "";
        public bool IsShow { get; set; } = true;
        public int PageType { get; set; }
        public int ModelId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
