using System;

namespace D.Model
{
    /// <summary>
    /// 多条件查询（D_MoreWhere）：FieldValue 为参与查询的字段编号（D_Field.FieldId），逗号分开
    /// </summary>
    public class M_MoreWhere
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string FieldValue { get; set; } = "";
    }
}
