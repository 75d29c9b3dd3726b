using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using D.Conn;
using D.IDAL;

namespace D.SQLDAL
{
    /// <summary>
    /// SQL Server 上一张表的数据访问：行与模型按同名的列和属性对应
    /// </summary>
    public class Table<T> : ITable<T> where T : new()
    {
        private readonly string tableName;
        private readonly string keyName;

        public Table(string tableName, string keyName)
        {
            this.tableName = tableName;
            this.keyName = keyName;
        }

        private List<PropertyInfo> Columns()
        {
            DataTable schema = SqlHelper.ExecuteTable(CommandType.Text, "SELECT TOP 0 * FROM [" + tableName + "]");
            List<PropertyInfo> list = new List<PropertyInfo>();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (p.CanRead && p.CanWrite && schema.Columns.Contains(p.Name))
                    list.Add(p);
            }
            return list;
        }

        private static object DbValue(object value)
        {
            if (value == null || (value is DateTime && (DateTime)value == DateTime.MinValue))
                return DBNull.Value;
            return value;
        }

        public int Add(T model)
        {
            StringBuilder cols = new StringBuilder(), vals = new StringBuilder();
            List<SqlParameter> parms = new List<SqlParameter>();
            foreach (PropertyInfo p in Columns())
            {
                if (string.Equals(p.Name, keyName, StringComparison.OrdinalIgnoreCase))
                    continue;
                cols.Append(cols.Length > 0 ? "," : "").Append("[" + p.Name + "]");
                vals.Append(vals.Length > 0 ? "," : "").Append("@" + p.Name);
                parms.Add(new SqlParameter("@" + p.Name, DbValue(p.GetValue(model, null))));
            }
            string sql = "INSERT INTO [" + tableName + "] (" + cols + ") VALUES (" + vals + ");SELECT SCOPE_IDENTITY()";
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, sql, parms.ToArray()));
        }

        public bool Update(T model)
        {
            StringBuilder sets = new StringBuilder();
            List<SqlParameter> parms = new List<SqlParameter>();
            foreach (PropertyInfo p in Columns())
            {
                parms.Add(new SqlParameter("@" + p.Name, DbValue(p.GetValue(model, null))));
                if (!string.Equals(p.Name, keyName, StringComparison.OrdinalIgnoreCase))
                    sets.Append(sets.Length > 0 ? "," : "").Append("[" + p.Name + "]=@" + p.Name);
            }
            string sql = "UPDATE [" + tableName + "] SET " + sets + " WHERE [" + keyName + "]=@" + keyName;
            return SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parms.ToArray()) > 0;
        }

        public bool Delete(int id)
        {
            return Delete("[" + keyName + "]=@Id", new SqlParameter("@Id", id)) > 0;
        }

        public int Delete(string where, params SqlParameter[] parms)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [" + tableName + "] WHERE " + where, parms);
        }

        public T GetModel(int id)
        {
            return GetModel("[" + keyName + "]=@Id", new SqlParameter("@Id", id));
        }

        public T GetModel(string where, params SqlParameter[] parms)
        {
            DataTable table = SqlHelper.ExecuteTable(CommandType.Text, "SELECT TOP 1 * FROM [" + tableName + "] WHERE " + where, parms);
            return table.Rows.Count == 0 ? default(T) : ToModel(table.Rows[0]);
        }

        public DataTable GetTable(string where, string order, params SqlParameter[] parms)
        {
            string sql = "SELECT * FROM [" + tableName + "]";
            if (!string.IsNullOrEmpty(where))
                sql += " WHERE " + where;
            sql += " ORDER BY " + (string.IsNullOrEmpty(order) ? "[" + keyName + "] DESC" : order);
            return SqlHelper.ExecuteTable(CommandType.Text, sql, parms);
        }

        public List<T> GetList(string where, string order, params SqlParameter[] parms)
        {
            List<T> list = new List<T>();
            foreach (DataRow row in GetTable(where, order, parms).Rows)
                list.Add(ToModel(row));
            return list;
        }

        public int Count(string where, params SqlParameter[] parms)
        {
            string sql = "SELECT COUNT(*) FROM [" + tableName + "]" + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where);
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, sql, parms));
        }

        /// <summary>
        /// 行转模型：同名的列写入属性
        /// </summary>
        public static T ToModel(DataRow row)
        {
            T model = new T();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (!p.CanWrite || !row.Table.Columns.Contains(p.Name) || row[p.Name] == DBNull.Value)
                    continue;
                Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(model, type.IsEnum ? Enum.ToObject(type, row[p.Name]) : Convert.ChangeType(row[p.Name], type), null);
            }
            return model;
        }
    }
}
