using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using D.Common;
using D.Conn;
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
        /// 添加模型；模型表还没有时建表（只有主键 Id，字段随后加入）
        /// </summary>
        public int Add(M_InfoModel model)
        {
            int id = dal.Add(model);
            B_Model bllModel = new B_Model();
            if (!bllModel.Exists(model.TableName))
                bllModel.CreateTable(model.TableName);
            return id;
        }

        public bool Update(M_InfoModel model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除模型：模型记录、它的字段、录入界面和模型表
        /// </summary>
        public void Delete(int modelId)
        {
            M_InfoModel model = dal.GetModel(modelId);
            if (model == null)
                return;
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_Field] WHERE [TableName]=@TableName", new SqlParameter("@TableName", model.TableName));
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_InsertWeb] WHERE [TableName]=@TableName", new SqlParameter("@TableName", model.TableName));
            new B_Model().DeleteTable(model.TableName);
            dal.Delete(modelId);
        }

        /// <summary>
        /// 模型英文名称是否已经存在
        /// </summary>
        public bool Exists(string modelEnName)
        {
            return dal.Count("[ModelEnName]=@ModelEnName", new SqlParameter("@ModelEnName", modelEnName ?? "")) > 0;
        }

        /// <summary>
        /// 清除模型缓存（模型每次从数据库读取，没有缓存）
        /// </summary>
        public void ClearCache()
        {
        }

        /// <summary>
        /// 会员组的奖励值：str 为 "组编号_值&gt;组编号_值..."，没有该组时为 0
        /// </summary>
        public int GetHuoDeJiangLi(string str, int userGroupId)
        {
            foreach (string item in (str ?? string.Empty).Split('>'))
            {
                string[] kv = item.Split('_');
                int value;
                if (kv.Length == 2 && kv[0] == userGroupId.ToString() && int.TryParse(kv[1], out value))
                    return value;
            }
            return 0;
        }

        /// <summary>
        /// InsertNum（"组编号=数量=提示,..."）中该会员组的一项，没有时为 null
        /// </summary>
        private static string[] InsertNumItem(string insertNum, int userGroupId)
        {
            foreach (string item in (insertNum ?? string.Empty).Split(','))
            {
                string[] parts = item.Split(new[] { '=' }, 3);
                if (parts.Length == 3 && parts[0] == userGroupId.ToString())
                    return parts;
            }
            return null;
        }

        /// <summary>
        /// 该会员组的投稿数量，没有设置时为 0
        /// </summary>
        public int GetInsertNum(string insertNum, int userGroupId)
        {
            string[] item = InsertNumItem(insertNum, userGroupId);
            int num;
            return item != null && int.TryParse(item[1], out num) ? num : 0;
        }

        /// <summary>
        /// 该会员组投稿数量用完时的提示
        /// </summary>
        public string GetInsertNumTips(string insertNum, int userGroupId)
        {
            string[] item = InsertNumItem(insertNum, userGroupId);
            return item == null ? string.Empty : item[2];
        }

        /// <summary>
        /// 导出模型到 config/model/表名.xml：表 InfoModel（模型）、ModelField（字段）、InsertWeb（录入界面）、
        /// Column、Dictionary（字段关联的栏目与字典），带架构，供 Import 页导入
        /// </summary>
        public void ExportModel(int modelId)
        {
            M_InfoModel model = GetModel(modelId);
            SqlParameter table = new SqlParameter("@TableName", model.TableName);
            DataSet ds = new DataSet("Model");
            AddTable(ds, "InfoModel", "SELECT * FROM [D_InfoModel] WHERE [ModelId]=" + modelId);
            AddTable(ds, "ModelField", "SELECT * FROM [D_Field] WHERE [TableName]=@TableName ORDER BY [OrderId]", table);
            AddTable(ds, "InsertWeb", "SELECT * FROM [D_InsertWeb] WHERE [TableName]=@TableName ORDER BY [Id]", new SqlParameter("@TableName", model.TableName));
            AddTable(ds, "Column", "SELECT * FROM [D_Column] ORDER BY [ColId]");
            AddTable(ds, "Dictionary", "SELECT * FROM [D_Dictionary] ORDER BY [Id]");
            string folder = Path.Combine(Param.SiteRootPath, "config", "model");
            Directory.CreateDirectory(folder);
            ds.WriteXml(Path.Combine(folder, model.TableName + ".xml"), XmlWriteMode.WriteSchema);
        }

        private static void AddTable(DataSet ds, string name, string sql, params SqlParameter[] parms)
        {
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, sql, parms);
            dt.TableName = name;
            ds.Tables.Add(dt);
        }

        /// <summary>
        /// 生成接收其他站点推送信息的 common/json/英文名_编号.ashx（admin/info/sendjsontoserver 发往它）：它把收到的 JSON 交给 ReceiveJson
        /// </summary>
        public void CreateASHX(int modelId)
        {
            M_InfoModel model = GetModel(modelId);
            if (model.ModelId == 0)
                throw new ArgumentException("该模型不存在或已删除");
            string name = model.ModelEnName + "_" + model.ModelId;
            string folder = Path.Combine(Param.SiteRootPath, "common", "json");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name + ".ashx"),
                "<%@ WebHandler Language=\"C#\" Class=\"common_json_" + name + "\" %>\r\n" +
                "public class common_json_" + name + " : System.Web.IHttpHandler\r\n{\r\n" +
                "    public bool IsReusable { get { return false; } }\r\n" +
                "    public void ProcessRequest(System.Web.HttpContext context)\r\n    {\r\n" +
                "        context.Response.ContentType = \"application/json\";\r\n" +
                "        using (System.IO.StreamReader reader = new System.IO.StreamReader(context.Request.InputStream, System.Text.Encoding.UTF8))\r\n" +
                "            context.Response.Write(new D.BLL.B_InfoModel().ReceiveJson(" + model.ModelId + ", reader.ReadToEnd()));\r\n" +
                "    }\r\n}\r\n", new System.Text.UTF8Encoding(false));
        }

        /// <summary>
        /// 模型的栏目字段（Content 中 Class=1，录入页在字段值的 字段_Id 中存栏目编号）：列 ColId（字段的起始栏目，
        /// 即 Content 第一项“名称=栏目编号”，0 为全部栏目）、Name（字段名）、Alias（字段别名）
        /// </summary>
        public DataTable GetModelUseColumnField(string tableName)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ColId", typeof(int));
            dt.Columns.Add("Name");
            dt.Columns.Add("Alias");
            foreach (DataRow field in new B_Field().GetList(tableName).Rows)
            {
                string content = field["Content"].ToString(), start = content.Split(',')[0];
                int colId;
                if (GetSplitInfo("Class", 0, content) == "1")
                    dt.Rows.Add(int.TryParse(start.Substring(start.IndexOf('=') + 1), out colId) ? colId : 0, field["Name"], field["Alias"]);
            }
            return dt;
        }

        /// <summary>
        /// 信息列表中可按其查询的字段（IsListSearch）：列 Name、Alias...
        /// </summary>
        public DataTable GetListSearch(int modelId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT f.* FROM [D_Field] f INNER JOIN [D_InfoModel] m ON f.[TableName]=m.[TableName] WHERE m.[ModelId]=@ModelId AND f.[IsListSearch]=1 ORDER BY f.[OrderId],f.[FieldId]", new SqlParameter("@ModelId", modelId));
        }

        /// <summary>
        /// 信息列表的快速筛选：可查询（IsListSearch）的栏目或字典选择字段（Radio、ErLink、SanLink，Content 中 Class=1 栏目、Class=2 字典）
        /// </summary>
        public DataTable GetListSelectSearch(int modelId)
        {
            DataTable dt = GetListSearch(modelId);
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                string data = dt.Rows[i]["FieldData"].ToString().ToLower(), cls = GetSplitInfo("Class", 0, dt.Rows[i]["Content"].ToString());
                if ((data != "radio" && data != "erlink" && data != "sanlink") || (cls != "1" && cls != "2"))
                    dt.Rows.RemoveAt(i);
            }
            return dt;
        }

        /// <summary>
        /// 会员投稿（信息的 UserId 不为 0）奖励的积分与点券：模型设置 Charge 中 Integral、Point（"组编号_值&gt;..."）按会员的组取值
        /// </summary>
        private void Reward(string tableName, DataRow row, int sign)
        {
            if (row == null || !row.Table.Columns.Contains("UserId"))
                return;
            int userId;
            if (!int.TryParse(row["UserId"].ToString(), out userId) || userId == 0)
                return;
            M_InfoModel model = GetModel(tableName);
            object group = SqlHelper.ExecuteScalar(CommandType.Text, "SELECT [UserGroupId] FROM [D_User] WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId));
            if (group == null || group == DBNull.Value)
                return;
            int integral = GetHuoDeJiangLi(GetSplitInfo("Integral", 0, model.Charge), Convert.ToInt32(group)) * sign;
            int point = GetHuoDeJiangLi(GetSplitInfo("Point", 0, model.Charge), Convert.ToInt32(group)) * sign;
            if (integral != 0 || point != 0)
                SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [Integral]=[Integral]+@Integral,[Point]=[Point]+@Point WHERE [UserId]=@UserId", new SqlParameter("@Integral", integral), new SqlParameter("@Point", point), new SqlParameter("@UserId", userId));
        }

        /// <summary>
        /// 修改（type 2）或删除会员投稿前，收回投稿时奖励的积分和点券（不是会员投稿时什么也不做）
        /// </summary>
        public void ExistsIntegralAndPoint(string tableName, DataRow row, int type)
        {
            Reward(tableName, row, -1);
        }

        /// <summary>
        /// 投稿奖励：表 tableName 中信息 id 为会员投稿时，按模型设置给该会员加积分和点券（type 为操作类型，奖励相同）
        /// </summary>
        public void ContributeHortation(string tableName, int type, int id)
        {
            Reward(tableName, new B_Info().GetInfo(tableName, "Id", id), 1);
        }

        /// <summary>
        /// 收下其他站点推送来的一条信息（admin/info/sendjsontoserver 的格式：jsonpassword 为 JSON 密码的 MD5，字段名小写，
        /// 文字为 URL 编码后的 Base64，图集、下载地址为 URL 编码，图片为完整地址），加到模型 modelId 的表中。
        /// 返回 {"code":"100"} 表示成功，密码不符为 101，数据有误为 102
        /// </summary>
        public string ReceiveJson(int modelId, string json)
        {
            M_InfoModel model = GetModel(modelId);
            System.Collections.Generic.Dictionary<string, object> data;
            try
            {
                data = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<System.Collections.Generic.Dictionary<string, object>>(json);
            }
            catch (ArgumentException)
            {
                return "{\"code\":\"102\",\"msg\":\"数据格式有误\"}";
            }
            if (data == null || !data.ContainsKey("jsonpassword") || Convert.ToString(data["jsonpassword"]) != Function.Encrypt(new B_Site().GetModel().JsonPassword ?? "", 1))
                return "{\"code\":\"101\",\"msg\":\"JSON密码不正确\"}";
            if (model.ModelId == 0)
                return "{\"code\":\"102\",\"msg\":\"该模型不存在\"}";
            DataTable p_dt = new DataTable();
            p_dt.Columns.Add("FieldName", typeof(string));
            p_dt.Columns.Add("FieldValue", typeof(string));
            p_dt.Columns.Add("FieldData", typeof(string));
            B_Field bllField = new B_Field();
            try
            {
                foreach (DataRow col in new B_Model().GetTableField(model.TableName).Rows)
                {
                    string name = col["COLUMN_NAME"].ToString(), type = col["DATA_TYPE"].ToString().ToLower();
                    if (name.Equals("Id", StringComparison.OrdinalIgnoreCase) || !data.ContainsKey(name.ToLower()))
                        continue;
                    string value = Convert.ToString(data[name.ToLower()]);
                    DataRow field = bllField.GetOneField(model.TableName, name);
                    string fieldData = field == null ? "" : field["FieldData"].ToString().ToLower();
                    if (fieldData == "image" || fieldData == "soft")
                        value = Function.UrlDecode(value);
                    else if (fieldData == "file" || ((type == "nvarchar" || type == "ntext") && fieldData != "pic" && fieldData != "piccut" && !name.EndsWith("_small")))
                        value = Function.UrlDecode(Function.DecodeBase64(value));
                    string kind = type == "int" ? "Integer" : type == "bit" ? "Bit" : type == "datetime" ? "Date" : type == "decimal" || type == "money" || type == "float" ? "Decimal" : type == "ntext" ? "LongVarChar" : "VarChar";
                    p_dt.Rows.Add(name, value, kind);
                }
                new B_Model().AddInfoModel(model.TableName, p_dt);
            }
            catch (FormatException)
            {
                return "{\"code\":\"102\",\"msg\":\"数据格式有误\"}";
            }
            return "{\"code\":\"100\",\"msg\":\"成功\"}";
        }

        /// <summary>
        /// 会员 userId 在表 tableName 中投稿的条数
        /// </summary>
        public int GetUserInfoModelNum(int userId, string tableName)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM [" + tableName.Replace("]", "]]") + "] WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId)));
        }

        /// <summary>
        /// 会员 userId 投稿前：模型设置的投稿奖励为负（扣积分、点券）而会员的积分或点券不够扣时，提示并结束（type 为操作类型）
        /// </summary>
        public void ExistsIntegralAndPoint(string tableName, int userId, int type)
        {
            M_InfoModel model = GetModel(tableName);
            DataTable user = SqlHelper.ExecuteTable(CommandType.Text, "SELECT [UserGroupId],[Integral],[Point] FROM [D_User] WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId));
            if (user.Rows.Count == 0)
                return;
            int group = Convert.ToInt32(user.Rows[0]["UserGroupId"]);
            if (Convert.ToInt32(user.Rows[0]["Integral"]) + GetHuoDeJiangLi(GetSplitInfo("Integral", 0, model.Charge), group) < 0)
                Function.UserMsg(0, "<li>你的积分不足，不能发布信息</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (Convert.ToInt32(user.Rows[0]["Point"]) + GetHuoDeJiangLi(GetSplitInfo("Point", 0, model.Charge), group) < 0)
                Function.UserMsg(0, "<li>你的点券不足，不能发布信息</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        /// <summary>
        /// 列表中“是/否”字段的格子（后台信息、表单、会员资料列表的 setBitField）：表 tableName 中 keyName 为 id 的记录的字段 fieldName 取反，
        /// 返回新值的显示（Function.GetStyleTrue）；后台管理员未登录时不改，返回空
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string SetBitField(string tableName, string keyName, string id, string fieldName)
        {
            if (new B_Admin().GetLoginModel() == null)
                return string.Empty;
            string table = B_Model.Quote(tableName), field = B_Model.Quote(fieldName), where = " WHERE " + B_Model.Quote(keyName) + "=@Id";
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE " + table + " SET " + field + "=CASE WHEN " + field + "=1 THEN 0 ELSE 1 END" + where, new SqlParameter("@Id", int.Parse(id)));
            return Function.GetStyleTrue(Convert.ToString(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT " + field + " FROM " + table + where, new SqlParameter("@Id", int.Parse(id)))));
        }
    }
}
