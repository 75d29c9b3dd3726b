using System;
using System.Data;
using System.Data.SqlClient;
using AjaxPro;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 外部数据库（D_Outdatabase）：数据源可在其上执行 SQL。Type 为数据库类型（只有 SQL Server：sqlserver）
    /// </summary>
    public class B_Outdatabase
    {
        private ITable<M_Outdatabase> dal = new Table<M_Outdatabase>("D_Outdatabase", "Id");

        public int Add(M_Outdatabase model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改连接；用户名、密码为空时不改
        /// </summary>
        public bool Update(M_Outdatabase model)
        {
            M_Outdatabase old = dal.GetModel(model.Id);
            if (old != null)
            {
                if (model.UserId.Length == 0) model.UserId = old.UserId;
                if (model.PassWord.Length == 0) model.PassWord = old.PassWord;
                model.AddTime = old.AddTime;
            }
            return dal.Update(model);
        }

        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id]");
        }

        /// <summary>
        /// 一个连接的行，没有时返回 null
        /// </summary>
        public DataRow GetRow(int id)
        {
            DataTable dt = dal.GetTable("[Id]=@Id", null, new SqlParameter("@Id", id));
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        private static string ConnString(string server, string database, string userId, string passWord, string port)
        {
            SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder();
            conn.DataSource = string.IsNullOrEmpty(port) ? server : server + "," + port;
            conn.InitialCatalog = database;
            conn.UserID = userId;
            conn.Password = passWord;
            conn.ConnectTimeout = 5;
            return conn.ConnectionString;
        }

        /// <summary>
        /// 能否连上该数据库（保存前的检查，页面也经 AjaxPro 调用）
        /// </summary>
        [AjaxMethod]
        public bool ExistsConn(string server, string database, string userId, string passWord, string type, string port)
        {
            try
            {
                OutSqlHelper.ExecuteScalar(CommandType.Text, "SELECT 1", ConnString(server, database, userId, passWord, port));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 编号为 id 的外部数据库的连接串；0 为本站数据库
        /// </summary>
        public string GetConnString(int id)
        {
            if (id == 0)
                return SqlHelper.ConnectionString;
            M_Outdatabase model = dal.GetModel(id);
            if (model == null)
                throw new ArgumentException("外部数据库 " + id + " 不存在");
            return ConnString(model.Server, model.Database, model.UserId, model.PassWord, model.Port);
        }

        /// <summary>
        /// 在编号为 id 的数据库（0 为本站）上执行查询
        /// </summary>
        public DataTable ExecuteTable(string sql, int id)
        {
            return OutSqlHelper.ExecuteTable(CommandType.Text, sql, GetConnString(id));
        }
    }
}
