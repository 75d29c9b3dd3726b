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

        /// <summary>
        /// 按编号取会员模型，没有时为 null
        /// </summary>
        public M_UserModel GetModel(int modelId)
        {
            return dal.GetModel(modelId);
        }

        /// <summary>
        /// 注册页的扩展信息：模型 ExpandHtml 中的 {D_F_字段名} 换成该字段的输入框（名为 前缀+字段名，多行字段为多行文本框）
        /// </summary>
        public string GetExpandHtml(int modelId)
        {
            M_UserModel model = GetModel(modelId);
            if (model == null)
                return "";
            string html = model.ExpandHtml ?? "";
            foreach (DataRow field in new B_InsertWeb().WebUseField(html, model.TableName).Rows)
            {
                string name = B_FieldStyle.Prefix + field["Name"].ToString();
                string control = field["FieldData"].ToString().ToLower() == "multiple"
                    ? "<textarea name=\"" + name + "\" id=\"" + name + "\" rows=\"5\" cols=\"50\"></textarea>"
                    : "<input type=\"text\" name=\"" + name + "\" id=\"" + name + "\" />";
                html = System.Text.RegularExpressions.Regex.Replace(html, System.Text.RegularExpressions.Regex.Escape("{D_F_" + field["Name"] + "}"), control.Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            return html;
        }

        /// <summary>
        /// 会员列表中可按其查询的字段（IsListSearch）：列 Name、Alias...
        /// </summary>
        public DataTable GetListSearch(int modelId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT f.* FROM [D_Field] f INNER JOIN [D_UserModel] m ON f.[TableName]=m.[TableName] WHERE m.[ModelId]=@ModelId AND f.[IsListSearch]=1 ORDER BY f.[OrderId],f.[FieldId]", new SqlParameter("@ModelId", modelId));
        }

        /// <summary>
        /// 设置会员模型的默认会员组（注册到的组）
        /// </summary>
        public void SetUserGroup(int modelId, int userGroupId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_UserModel] SET [UserGroupId]=@UserGroupId WHERE [ModelId]=@ModelId", new SqlParameter("@UserGroupId", userGroupId), new SqlParameter("@ModelId", modelId));
        }
    }
}
