using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 表单内容页（D_FormInfo）
    /// </summary>
    public class B_FormInfo
    {
        private ITable<M_FormInfo> dal = new Table<M_FormInfo>("D_FormInfo", "Id");

        /// <summary>
        /// 全部表单（列 Id、Name、TableName）
        /// </summary>
        public System.Data.DataTable GetAll()
        {
            return D.Conn.SqlHelper.ExecuteTable(System.Data.CommandType.Text, "SELECT * FROM [D_FormInfo] ORDER BY [Id]");
        }

        public int Add(M_FormInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_FormInfo model)
        {
            model.AddTime = GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回空模型
        /// </summary>
        public M_FormInfo GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_FormInfo();
        }

        /// <summary>
        /// 表 tableName 是否已建了内容页
        /// </summary>
        public bool Exists(string tableName)
        {
            return dal.Count("[TableName]=@TableName", new SqlParameter("@TableName", tableName)) > 0;
        }

        /// <summary>
        /// 表 tableName 的内容页设置，没有时为 null
        /// </summary>
        public M_FormInfo GetModel(string tableName)
        {
            return dal.GetModel("[TableName]=@TableName", new SqlParameter("@TableName", tableName));
        }
    }
}
