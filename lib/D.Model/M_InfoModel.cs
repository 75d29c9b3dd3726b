using System;

namespace D.Model
{
    /// <summary>
    /// 内容模型（D_InfoModel）
    /// </summary>
    public class M_InfoModel
    {
        public int ModelId { get; set; }
        public string ModelName { get; set; } = "";
        public string ModelEnName { get; set; } = "";
        public string TableName { get; set; } = "";
        public string ModelUnit { get; set; } = "";
        public string ModelDesc { get; set; } = "";
        public int ModelType { get; set; } = 1;
        public string UploadPath { get; set; } = "";
        public int UploadSize { get; set; } = 1024;
        public int OrderId { get; set; }
        public string Charge { get; set; } = "";
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 信息页的扩展名（如 html）与信息页模板
        /// </summary>
        public string InfoExpandName { get; set; } = "html";
        public string InfoTemplate { get; set; } = "";
    }
}
