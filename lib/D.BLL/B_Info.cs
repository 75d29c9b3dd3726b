using System;
using System.Data.SqlClient;
using System.Data;
using D.Common;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 模型表中的信息
    /// </summary>
    public class B_Info
    {
        /// <summary>
        /// 表 tableName 中 keyName=id 的一条信息，没有时返回 null
        /// </summary>
        public DataRow GetInfo(string tableName, string keyName, int id)
        {
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [" + tableName.Replace("]", "]]") + "] WHERE [" + keyName.Replace("]", "]]") + "]=@Id", new SqlParameter("@Id", id));
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>
        /// 表 tableName 中符合条件表 where（Pager.GetWhereTable 的格式）的信息，按 order 排序；topNum 大于 0 时只取前几条，colId 大于 0 时只取该栏目的
        /// </summary>
        public DataTable InfoList(string tableName, int topNum, int colId, DataTable where, string order)
        {
            if (colId > 0)
                where.Rows.Add("and", "Col_Id", "int", "=", colId.ToString());
            Pager page = new Pager { tableName = tableName, strOrder = order, pageSize = topNum > 0 ? topNum : int.MaxValue };
            return page.GetPage(where);
        }

        /// <summary>
        /// 把 keyName=id 的信息的数字字段 field 加 num
        /// </summary>
        public void UpdateNum(string tableName, string keyName, int id, string field, int num)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [" + tableName.Replace("]", "]]") + "] SET [" + field.Replace("]", "]]") + "]=ISNULL([" + field.Replace("]", "]]") + "],0)+@Num WHERE [" + keyName.Replace("]", "]]") + "]=@Id", new SqlParameter("@Num", num), new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 这次点击后的日、周、月、季点击数（type 为 dayclick、weekclick、monthclick、quarterclick）：与上次点击（LastClickTime）同一期时加 1，否则从 1 起
        /// </summary>
        public int GetClick(DataRow dr, string type)
        {
            DateTime last, now = DateTime.Now;
            if (!DateTime.TryParse(dr["LastClickTime"].ToString(), out last))
                return 1;
            bool same;
            switch (type)
            {
                case "dayclick": same = last.Date == now.Date; break;
                case "weekclick": same = last.Date.AddDays(-(int)last.DayOfWeek) == now.Date.AddDays(-(int)now.DayOfWeek); break;
                case "monthclick": same = last.Year == now.Year && last.Month == now.Month; break;
                default: same = last.Year == now.Year && (last.Month - 1) / 3 == (now.Month - 1) / 3; break;
            }
            int n;
            string field = type.Substring(0, 1).ToUpper() + type.Substring(1, type.Length - 6) + "Click";
            return same && int.TryParse(dr[field].ToString(), out n) ? n + 1 : 1;
        }

        /// <summary>
        /// 删除表 tableName 中 keyName=id 的信息
        /// </summary>
        public void DeleteInfo(string tableName, string keyName, int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM " + B_Model.Quote(tableName) + " WHERE " + B_Model.Quote(keyName) + "=@Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 删除一组信息（ids 为逗号分开的编号）
        /// </summary>
        public void DeleteInfo(string tableName, string keyName, string ids)
        {
            foreach (string id in (ids ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
                DeleteInfo(tableName, keyName, int.Parse(id));
        }

        /// <summary>
        /// 放入回收站（isDelete 为 true）或从回收站还原：改信息的 IsDelete
        /// </summary>
        public void RecycleInfo(string tableName, int id, bool isDelete)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE " + B_Model.Quote(tableName) + " SET [IsDelete]=@IsDelete WHERE [Id]=@Id", new SqlParameter("@IsDelete", isDelete), new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 把信息的审核状态设为 auditing（0 未审核，1 一审，2 二审，3 终审）
        /// </summary>
        public void UpdateAuditing(string tableName, int id, int auditing)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE " + B_Model.Quote(tableName) + " SET [Auditing]=@Auditing WHERE [Id]=@Id", new SqlParameter("@Auditing", auditing), new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 复制一组信息（ids 为逗号分开的编号）：除 Id 外各字段照抄，添加、修改时间为现在
        /// </summary>
        public void CopyInfo(string tableName, string ids)
        {
            foreach (string id in (ids ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                DataRow row = GetInfo(tableName, "Id", int.Parse(id));
                if (row == null)
                    continue;
                System.Collections.Generic.List<string> cols = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<SqlParameter> parms = new System.Collections.Generic.List<SqlParameter>();
                foreach (DataColumn c in row.Table.Columns)
                {
                    if (c.ColumnName.Equals("Id", System.StringComparison.OrdinalIgnoreCase))
                        continue;
                    object value = c.ColumnName.Equals("AddTime", System.StringComparison.OrdinalIgnoreCase) || c.ColumnName.Equals("UpdateTime", System.StringComparison.OrdinalIgnoreCase) ? System.DateTime.Now : row[c];
                    cols.Add(B_Model.Quote(c.ColumnName));
                    parms.Add(new SqlParameter("@P" + parms.Count, value));
                }
                string[] names = new string[parms.Count];
                for (int i = 0; i < names.Length; i++)
                    names[i] = parms[i].ParameterName;
                SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO " + B_Model.Quote(tableName) + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", names) + ")", parms.ToArray());
            }
        }
    }
}
