using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 内容模型（D_InfoModel）
    /// </summary>
    public class B_InfoModel
    {
        private ITable<M_InfoModel> dal = new Table<M_InfoModel>("D_InfoModel", "ModelId");

        /// <summary>
        /// 全部内容模型
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[OrderId] ASC,[ModelId] ASC");
        }

        /// <summary>
        /// 全部内容模型（同 GetAll）
        /// </summary>
        public DataTable GetList()
        {
            return GetAll();
        }

        /// <summary>
        /// 没有该模型时返回空模型
        /// </summary>
        public M_InfoModel GetModel(int modelId)
        {
            return dal.GetModel(modelId) ?? new M_InfoModel();
        }

        /// <summary>
        /// 按表名取模型
        /// </summary>
        public M_InfoModel GetModel(string tableName)
        {
            return dal.GetModel("[TableName]=@TableName", new SqlParameter("@TableName", tableName)) ?? new M_InfoModel();
        }

        /// <summary>
        /// 模型参数（如 Charge）中某一项的值
        /// </summary>
        public string GetSplitInfo(string key, int index, string str)
        {
            return new B_Common().GetSplitInfo(key, index, str);
        }

        /// <summary>
        /// 使用该模型的顶级栏目：列 ColId、Name（英文名）、Alias（中文名）
        /// </summary>
        public DataTable GetModelUseColumnField(string tableName)
        {
            return D.Conn.SqlHelper.ExecuteTable(CommandType.Text, "SELECT c.[ColId],c.[EnName] AS [Name],c.[CnName] AS [Alias] FROM [D_Column] c INNER JOIN [D_InfoModel] m ON c.[ModelId]=m.[ModelId] WHERE m.[TableName]=@TableName AND c.[ParentId]=0 AND c.[IsDel]=0 ORDER BY c.[OrderId],c.[ColId]", new SqlParameter("@TableName", tableName));
        }
}
}
