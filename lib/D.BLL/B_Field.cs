using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 模型的字段（D_Field）
    /// </summary>
    public class B_Field
    {
        private ITable<M_Field> dal = new Table<M_Field>("D_Field", "FieldId");

        /// <summary>
        /// 一张模型表的字段（列 Name、Alias、FieldData、Content...），按排序
        /// </summary>
        public DataTable GetList(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName", "[OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", tableName));
        }

        /// <summary>
        /// 样式中可用的常用字段（不在 D_Field 中的）：列 Name、Alias
        /// </summary>
        public DataTable ComUseColumn(string tableName)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Columns.Add("Alias");
            dt.Rows.Add("Id", "编号");
            dt.Rows.Add("InfoUrl", "信息地址");
            dt.Rows.Add("ColName", "栏目名称");
            dt.Rows.Add("ColUrl", "栏目地址");
            dt.Rows.Add("Num", "序号");
            dt.Rows.Add("Click", "点击数");
            dt.Rows.Add("AddTime", "添加时间");
            return dt;
        }

        /// <summary>
        /// 模型表中是/否型（bit）的字段，列表标签可按它们筛选
        /// </summary>
        public DataTable GetBitLabel(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName AND [DataType]='bit'", "[OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", tableName));
        }

        /// <summary>
        /// 表 tableName 中名为 name 的字段的记录，没有时返回 null
        /// </summary>
        public DataRow GetOneField(string tableName, string name)
        {
            DataTable dt = dal.GetTable("[TableName]=@TableName AND [Name]=@Name", null, new SqlParameter("@TableName", tableName ?? ""), new SqlParameter("@Name", name ?? ""));
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }
}
}
