using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员模型（D_UserModel）
    /// </summary>
    public class B_UserModel
    {
        private ITable<M_UserModel> dal = new Table<M_UserModel>("D_UserModel", "ModelId");

        /// <summary>
        /// 全部会员模型
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_UserModel] ORDER BY [ModelId] ASC");
        }

        /// <summary>
        /// 按表名取会员模型，没有时返回空模型
        /// </summary>
        public M_UserModel GetModel(string tableName)
        {
            return dal.GetModel("[TableName]=@TableName", new SqlParameter("@TableName", tableName ?? "")) ?? new M_UserModel();
        }

        /// <summary>
        /// 后台录入代码
        /// </summary>
        public void UpdateHtml(string html, int modelId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_UserModel] SET [Html]=@Html WHERE [ModelId]=@Id", new SqlParameter("@Html", html ?? ""), new SqlParameter("@Id", modelId));
        }

        /// <summary>
        /// 会员中心录入代码
        /// </summary>
        public void UpdateUserHtml(string html, int modelId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_UserModel] SET [UserHtml]=@Html WHERE [ModelId]=@Id", new SqlParameter("@Html", html ?? ""), new SqlParameter("@Id", modelId));
        }
    }
}
