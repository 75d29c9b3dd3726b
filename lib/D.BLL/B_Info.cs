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
    }
}
