using System;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 模型的录入界面（D_InsertWeb）：Html 为界面代码，其中 {D_F_字段名} 处放字段的控件；IsSystem 为模型的系统界面
    /// </summary>
    public class B_InsertWeb
    {
        private ITable<M_InsertWeb> dal = new Table<M_InsertWeb>("D_InsertWeb", "Id");

        /// <summary>
        /// 全部投稿界面（列 Id、Name、ModelName...）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_InsertWeb] ORDER BY [Id]");
        }

        public int Add(M_InsertWeb model)
        {
            return dal.Add(model);
        }

        public bool Update(M_InsertWeb model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该界面时返回空模型
        /// </summary>
        public M_InsertWeb GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_InsertWeb();
        }

        /// <summary>
        /// 模型表的系统录入界面编号，没有时为 0
        /// </summary>
        public int GetSystemWebId(string tableName)
        {
            object o = SqlHelper.ExecuteScalar(CommandType.Text, "SELECT TOP 1 [Id] FROM [D_InsertWeb] WHERE [TableName]=@TableName AND [IsSystem]=1 ORDER BY [Id]", new SqlParameter("@TableName", tableName ?? ""));
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// 录入界面的代码
        /// </summary>
        public string GetModelHtml(int id)
        {
            return GetModel(id).Html;
        }

        /// <summary>
        /// 表 tableName 的字段中在录入代码 html 里用到（{D_F_字段名}）的，按字段顺序
        /// </summary>
        public DataTable WebUseField(string html, string tableName)
        {
            DataTable dt = new B_Field().GetList(tableName);
            foreach (DataRow row in dt.Select())
                if ((html ?? "").IndexOf("{D_F_" + row["Name"] + "}", StringComparison.OrdinalIgnoreCase) < 0)
                    row.Delete();
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// 一张模型表的全部录入界面（列 Id、Name、IsUse、IsEnabled、IsDefault...）
        /// </summary>
        public DataTable GetListTableName(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName", "[Id]", new SqlParameter("@TableName", tableName ?? ""));
        }
    }
}
