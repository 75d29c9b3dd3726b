using System.Data;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 模型的前台投稿（D_InsertWeb）
    /// </summary>
    public class B_InsertWeb
    {
        /// <summary>
        /// 全部投稿界面（列 Id、Name、ModelName...）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_InsertWeb] ORDER BY [Id]");
        }

        private D.IDAL.ITable<D.Model.M_InsertWeb> dal = new D.SQLDAL.Table<D.Model.M_InsertWeb>("D_InsertWeb", "Id");

        public D.Model.M_InsertWeb GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public bool Update(D.Model.M_InsertWeb model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 模型表的系统投稿界面（该表最早建立的一个）的编号，没有时为 0
        /// </summary>
        public int GetSystemWebId(string tableName)
        {
            D.Model.M_InsertWeb model = dal.GetModel("[TableName]=@TableName ORDER BY [Id]", new System.Data.SqlClient.SqlParameter("@TableName", tableName));
            return model == null ? 0 : model.Id;
        }
    }
}
