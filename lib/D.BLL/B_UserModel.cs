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
        /// 添加会员模型，并建它的表（只有主键 UserId，其余列随字段加入）；返回模型编号
        /// </summary>
        public int Add(M_UserModel model)
        {
            B_Model bllModel = new B_Model();
            if (!bllModel.Exists(model.TableName))
                SqlHelper.ExecuteNonQuery(CommandType.Text, "CREATE TABLE " + B_Model.Quote(model.TableName) + " ([UserId] int NOT NULL PRIMARY KEY)");
            return dal.Add(model);
        }

        /// <summary>
        /// 修改模型的设置（表名、录入代码、注册到的会员组不变）
        /// </summary>
        public bool Update(M_UserModel model)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_UserModel] SET [ModelName]=@ModelName,[ModelDesc]=@ModelDesc,[IsValidate]=@IsValidate,[Template]=@Template,[AdminTemplate]=@AdminTemplate,[IsHtml]=@IsHtml,[IsReg]=@IsReg,[UpdateTime]=@UpdateTime WHERE [ModelId]=@ModelId",
                new SqlParameter("@ModelName", model.ModelName ?? ""), new SqlParameter("@ModelDesc", model.ModelDesc ?? ""), new SqlParameter("@IsValidate", model.IsValidate),
                new SqlParameter("@Template", model.Template ?? ""), new SqlParameter("@AdminTemplate", model.AdminTemplate ?? ""), new SqlParameter("@IsHtml", model.IsHtml),
                new SqlParameter("@IsReg", model.IsReg), new SqlParameter("@UpdateTime", model.UpdateTime), new SqlParameter("@ModelId", model.ModelId)) > 0;
        }

        /// <summary>
        /// 删除模型记录（它的字段和表由页面删除）
        /// </summary>
        public bool Delete(int modelId)
        {
            return dal.Delete(modelId);
        }

        /// <summary>
        /// 注册页的扩展信息代码
        /// </summary>
        public void UpdateExpandHtml(string html, int modelId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_UserModel] SET [ExpandHtml]=@Html WHERE [ModelId]=@Id", new SqlParameter("@Html", html ?? ""), new SqlParameter("@Id", modelId));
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
