using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using D.Conn;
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

        public int Add(M_Field model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Field model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 没有该字段时返回 null
        /// </summary>
        public M_Field GetModel(int fieldId)
        {
            return dal.GetModel(fieldId);
        }

        /// <summary>
        /// 样式中可用的常用字段（不在 D_Field 中的）：列 Name、Alias
        /// </summary>
        public DataTable ComUseColumn(string tableName)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Columns.Add("Alias");
            dt.Rows.Add("Id", "编号");
            dt.Rows.Add("InfoUrl", "信息地址");
            dt.Rows.Add("ColName", "栏目名称");
            dt.Rows.Add("ColUrl", "栏目地址");
            dt.Rows.Add("Num", "序号");
            dt.Rows.Add("Click", "点击数");
            dt.Rows.Add("AddTime", "添加时间");
            return dt;
        }

        /// <summary>
        /// 模型表中是/否型（bit）的字段，列表标签可按它们筛选
        /// </summary>
        public DataTable GetBitLabel(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName AND [DataType]='bit'", "[OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", tableName));
        }

        /// <summary>
        /// 表 tableName 中名为 name 的字段的记录，没有时返回 null
        /// </summary>
        public DataRow GetOneField(string tableName, string name)
        {
            DataTable dt = dal.GetTable("[TableName]=@TableName AND [Name]=@Name", null, new SqlParameter("@TableName", tableName ?? ""), new SqlParameter("@Name", name ?? ""));
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>
        /// 删除字段记录（表中的列由 DeleteField 删除）
        /// </summary>
        public void Delete(string tableName, int fieldId)
        {
            dal.Delete("[TableName]=@TableName AND [FieldId]=@Id", new SqlParameter("@TableName", tableName ?? ""), new SqlParameter("@Id", fieldId));
        }

        public void Delete(string tableName, string name)
        {
            dal.Delete("[TableName]=@TableName AND [Name]=@Name", new SqlParameter("@TableName", tableName ?? ""), new SqlParameter("@Name", name ?? ""));
        }

        /// <summary>
        /// 删除表中的列（列不存在时不做什么）
        /// </summary>
        public void DeleteField(string tableName, string fieldName)
        {
            if (new B_Model().Exists(tableName, fieldName))
                SqlHelper.ExecuteNonQuery(CommandType.Text, "ALTER TABLE [" + tableName.Replace("]", "]]") + "] DROP COLUMN [" + fieldName.Replace("]", "]]") + "]");
        }

        /// <summary>
        /// 删除列上的索引 IX_表名_列名
        /// </summary>
        public void DeleteFieldIndex(string tableName, string fieldName)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DROP INDEX [IX_" + tableName.Replace("]", "]]") + "_" + fieldName.Replace("]", "]]") + "] ON [" + tableName.Replace("]", "]]") + "]");
        }

        /// <summary>
        /// 系统保留的字段名（不能作为自定义字段名）
        /// </summary>
        private static readonly string[] Special = { "Id", "Col", "Col_Id", "AdminId", "AdminName", "UserId", "UserName", "NickName", "AddTime", "UpdateTime", "Click",
            "DayClick", "WeekClick", "MonthClick", "QuarterClick", "LastClickTime", "Auditing", "InsertWeb", "UserInsertWeb", "Ip", "IpAddress", "IpNetwork",
            "InfoFileName", "Template", "MobileTemplate", "WeiXinTemplate", "ReadPower", "ReadUserGroup", "DownPower", "DownUserGroup", "ConsumePoint",
            "FileConsumePoint", "RefrainCharge", "FileRefrainCharge", "PointProportion", "FilePointProportion", "Special", "Special_Id", "Domain", "Domain_Id",
            "IPLimit", "IsComment", "IsCreate", "IsDelete", "IsOutUrl", "OutUrl", "Tag", "ExpandName", "ExpandTable", "FileUsing" };

        /// <summary>
        /// 是否为保护字段名
        /// </summary>
        public bool ExistsSpecial(string name)
        {
            return Array.Exists(Special, s => s.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public int GetMaxOrderId(string tableName)
        {
            object o = SqlHelper.ExecuteScalar(CommandType.Text, "SELECT MAX([OrderId]) FROM [D_Field] WHERE [TableName]=@TableName", new SqlParameter("@TableName", tableName ?? ""));
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// 把一张表的字段按现有顺序重排为 1、2、3...
        /// </summary>
        public void ResetOrder(string tableName)
        {
            int order = 0;
            foreach (DataRow row in GetList(tableName).Rows)
            {
                order++;
                if (Convert.ToInt32(row["OrderId"]) != order)
                    SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Field] SET [OrderId]=" + order + " WHERE [FieldId]=" + Convert.ToInt32(row["FieldId"]));
            }
        }

        /// <summary>
        /// 字段 fieldId（排序 orderId）与上（up）或下（down）一个字段交换位置
        /// </summary>
        public void MoveField(string tableName, int fieldId, int orderId, string direction)
        {
            string sql = direction == "up"
                ? "SELECT TOP 1 [FieldId],[OrderId] FROM [D_Field] WHERE [TableName]=@TableName AND [OrderId]<@OrderId ORDER BY [OrderId] DESC"
                : "SELECT TOP 1 [FieldId],[OrderId] FROM [D_Field] WHERE [TableName]=@TableName AND [OrderId]>@OrderId ORDER BY [OrderId] ASC";
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, sql, new SqlParameter("@TableName", tableName ?? ""), new SqlParameter("@OrderId", orderId));
            if (dt.Rows.Count == 0)
                return;
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Field] SET [OrderId]=" + Convert.ToInt32(dt.Rows[0]["OrderId"]) + " WHERE [FieldId]=" + fieldId);
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Field] SET [OrderId]=" + orderId + " WHERE [FieldId]=" + Convert.ToInt32(dt.Rows[0]["FieldId"]));
        }

        /// <summary>
        /// 从该表的录入界面代码中去掉字段 name（它所在的 &lt;tr&gt; 行和 {D_F_name}）
        /// </summary>
        public void ReplaceInsertHtml(string tableName, string name)
        {
            string tag = Regex.Escape("{D_F_" + name + "}");
            foreach (DataRow row in SqlHelper.ExecuteTable(CommandType.Text, "SELECT [Id],[Html] FROM [D_InsertWeb] WHERE [TableName]=@TableName", new SqlParameter("@TableName", tableName ?? "")).Rows)
            {
                string html = row["Html"].ToString();
                string replaced = Regex.Replace(html, @"<tr>(?:(?!</?tr>).)*?" + tag + @"(?:(?!</?tr>).)*?</tr>\r?\n?", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                replaced = Regex.Replace(replaced, tag, "", RegexOptions.IgnoreCase);
                if (replaced != html)
                    SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_InsertWeb] SET [Html]=@Html WHERE [Id]=@Id", new SqlParameter("@Html", replaced), new SqlParameter("@Id", row["Id"]));
            }
        }

        /// <summary>
        /// 按模型的字段记录在模型表中建出还没有的列
        /// </summary>
        public void CreateTableField(int modelId)
        {
            CreateTableField(new B_InfoModel().GetModel(modelId).TableName);
        }

        /// <summary>
        /// 可作为链接地址的字段（单行文本字段），焦点图等标签向导的“链接”下拉列表用
        /// </summary>
        public DataTable GetUseColumn(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName AND [FieldData]='Text'", "[OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", tableName));
        }

        /// <summary>
        /// 在信息列表中显示的字段（IsList），按排序
        /// </summary>
        public DataTable GetIsList(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName AND [IsList]=1", "[OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", tableName));
        }

        /// <summary>
        /// 信息列表可按其排序的字段（IsOrder），按排序
        /// </summary>
        public DataTable GetOrderList(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName AND [IsOrder]=1", "[OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", tableName));
        }

        /// <summary>
        /// 删除表的全部字段记录（删除会员模型时）
        /// </summary>
        public void Delete(string tableName)
        {
            dal.Delete("[TableName]=@TableName", new SqlParameter("@TableName", tableName ?? ""));
        }

        /// <summary>
        /// 表 tableName 中的顶踩（dig）字段，按排序
        /// </summary>
        public DataTable GetUseDig(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName AND [FieldData]='dig'", "[OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", tableName));
        }

        /// <summary>
        /// 表 tableName 中设为在会员的信息列表中显示（IsUserList）的字段，按排序
        /// </summary>
        public DataTable GetIsUserList(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName AND [IsUserList]=1", "[OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", tableName));
        }

        /// <summary>
        /// 按表（如表单表 D_F_*）的字段记录建出还没有的列
        /// </summary>
        public void CreateTableField(string tableName)
        {
            B_Model bllModel = new B_Model();
            B_Field_Create bllFieldCreate = new B_Field_Create();
            foreach (DataRow row in GetList(tableName).Rows)
            {
                bllModel.CreateTableField(tableName, row["Name"].ToString(), row["DataType"].ToString());
                bllFieldCreate.CreateField(tableName, row["Name"].ToString(), row["FieldData"].ToString(), row["Content"].ToString());
            }
        }
    }
}
