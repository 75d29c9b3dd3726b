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
    }
}
