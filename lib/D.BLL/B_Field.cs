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
        /// 没有该字段时返回 null
        /// </summary>
        public M_Field GetModel(int fieldId)
        {
            return dal.GetModel(fieldId);
        }

        public int Add(M_Field model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 一张模型表的字段的最大排序号（没有字段时为 0）
        /// </summary>
        public int GetMaxOrderId(string tableName)
        {
            DataTable dt = GetList(tableName);
            int max = 0;
            foreach (DataRow row in dt.Rows)
                max = System.Math.Max(max, System.Convert.ToInt32(row["OrderId"]));
            return max;
        }
    }
}
