using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using D.Conn;

namespace D.Common
{
    /// <summary>
    /// 列表分页：筛选条件写成 "字段[类型](比较)值"，多个条件用 "@and;" 或 "@or;" 连接，
    /// 如 "ModelId[Integer](=)1@and;UserName[Varchar](like)abc"。比较为 = &lt;&gt; &gt; &lt; &gt;= &lt;= like in
    /// </summary>
    public class Pager
    {
        public string tableName = string.Empty;
        /// <summary>
        /// 主键
        /// </summary>
        public string Id = "Id";
        /// <summary>
        /// 排序，空时按主键倒序
        /// </summary>
        public string strOrder = string.Empty;
        public int pageSize = 20;
        public int pageIndex = 1;

        private static readonly Regex Item = new Regex(@"^\s*(\w+)\[(\w+)\]\(([^)]*)\)(.*)$", RegexOptions.Singleline);

        /// <summary>
        /// 把筛选条件分析成条件表（列 Logic、FieldName、DataType、Operator、Value）
        /// </summary>
        public DataTable GetWhereTable(string where)
        {
            DataTable dt = new DataTable();
            foreach (string col in new[] { "Logic", "FieldName", "DataType", "Operator", "Value", "Before", "After" })
                dt.Columns.Add(col, typeof(string));
            string logic = "and";
            // 条件也可用逗号连接（并且）；括号分组写成 "({条件@and;条件@or});({条件@})"，组末的 @or、@and 连接下一组
            where = Regex.Replace(where ?? "", @",(?=\w+\[\w+\]\()", "@and;");
            where = Regex.Replace(where.Replace("({", "\u0001"), @"(?:@(and|or)?)?\}\);?", m => "\u0002" + (m.Groups[1].Length > 0 ? "@" + m.Groups[1].Value + ";" : ""));
            foreach (string item in Regex.Split(where, "(@and;|@or;)"))
            {
                if (item == "@and;" || item == "@or;")
                {
                    logic = item.Substring(1, item.Length - 2);
                    continue;
                }
                string part = item.Trim(), before = part.StartsWith("\u0001") ? "(" : "", after = part.EndsWith("\u0002") ? ")" : "";
                part = part.Trim('\u0001', '\u0002');
                Match m = Item.Match(part);
                if (part.Trim().Length == 0)
                    continue;
                if (!m.Success)
                    throw new ArgumentException("筛选条件格式错误：" + part);
                dt.Rows.Add(logic, m.Groups[1].Value, m.Groups[2].Value.ToLower(), m.Groups[3].Value.ToLower(), m.Groups[4].Value, before, after);
            }
            return dt;
        }

        private string Where(DataTable whereTable, List<SqlParameter> parms)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in whereTable.Rows)
            {
                string field = "[" + row["FieldName"] + "]", op = row["Operator"].ToString(), value = row["Value"].ToString();
                string name = "@w" + parms.Count;
                if (sb.Length > 0)
                    sb.Append(row["Logic"].ToString() == "or" ? " OR " : " AND ");
                sb.Append(row["Before"]);
                switch (op)
                {
                    case "like":
                        sb.Append(field + " LIKE " + name);
                        parms.Add(new SqlParameter(name, "%" + value + "%"));
                        break;
                    case "in":
                        List<string> ids = new List<string>();
                        foreach (string s in value.Split(new[] { ',', '<', '>', '|' }, StringSplitOptions.RemoveEmptyEntries))
                            ids.Add(int.Parse(s.Trim()).ToString());
                        sb.Append(ids.Count == 0 ? "1=0" : field + " IN (" + string.Join(",", ids.ToArray()) + ")");
                        break;
                    case "=": case "<>": case ">": case "<": case ">=": case "<=":
                        sb.Append(field + " " + op + " " + name);
                        parms.Add(new SqlParameter(name, Value(row["DataType"].ToString(), value)));
                        break;
                    default:
                        throw new ArgumentException("筛选条件的比较不支持：" + op);
                }
                sb.Append(row["After"]);
            }
            if (strWhere.Length > 0)
                sb = sb.Length > 0 ? new StringBuilder("(" + sb + ") AND (" + strWhere + ")") : sb.Append("(" + strWhere + ")");
            return sb.Length == 0 ? "" : " WHERE " + sb;
        }

        private static object Value(string type, string value)
        {
            switch (type)
            {
                case "int": case "integer":
                    return int.Parse(value);
                case "bit": case "boolean":
                    return value == "1" || value.ToLower() == "true";
                case "datetime":
                    return DateTime.Parse(value);
                default:
                    return value;
            }
        }

        /// <summary>
        /// 当前页（pageIndex 从 1 起）的记录
        /// </summary>
        public DataTable GetPage(DataTable whereTable)
        {
            if (pageIndex < 1)
                pageIndex = 1;
            List<SqlParameter> parms = new List<SqlParameter>();
            string sql = "SELECT TOP " + (pageIndex * pageSize) + " * FROM [" + tableName + "]" + Where(whereTable, parms)
                + " ORDER BY " + (strOrder.Length > 0 ? strOrder : "[" + Id + "] DESC");
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, sql, parms.ToArray());
            for (int i = Math.Min((pageIndex - 1) * pageSize, dt.Rows.Count) - 1; i >= 0; i--)
                dt.Rows.RemoveAt(i);
            return dt;
        }

        /// <summary>
        /// 符合条件的记录数
        /// </summary>
        public int RecordCount(DataTable whereTable)
        {
            List<SqlParameter> parms = new List<SqlParameter>();
            return recordCount = Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM [" + tableName + "]" + Where(whereTable, parms), parms.ToArray()));
        }

        /// <summary>
        /// RecordCount 得出的记录数；调用方记下的筛选条件
        /// </summary>
        public int recordCount;
        public string strWhere = string.Empty;

        /// <summary>
        /// 按 strOrder（非主键的排序）取当前页的记录
        /// </summary>
        public DataTable GetPageCreate(DataTable whereTable)
        {
            return GetPage(whereTable);
        }
    }
}
