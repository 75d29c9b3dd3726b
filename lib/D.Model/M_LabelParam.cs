using System;

namespace D.Model
{
    /// <summary>
    /// 标签参数（外部参数），模板中写作 {D_P_名称}（D_LabelParam）
    /// </summary>
    public class M_LabelParam
    {
        public int ParamId { get; set; }
        public string Name { get; set; } = "";
        public string ParamName { get; set; } = "";
        public string ParamType { get; set; } = "";
        public int ParamSource { get; set; }
        public string Content { get; set; } = "";
        public int ClassId { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
