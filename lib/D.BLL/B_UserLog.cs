using System;
using System.Data.SqlClient;
using D.IDAL;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员日志（D_UserLog）
    /// </summary>
    public class B_UserLog
    {
        private ITable<UserLogRow> dal = new Table<UserLogRow>("D_UserLog", "Id");

        /// <summary>
        /// 按主键删除用的行（本类只删除）
        /// </summary>
        private class UserLogRow
        {
            public int Id { get; set; }
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 删除指定天数以前的日志
        /// </summary>
        public int DeleteDay(int days)
        {
            return dal.Delete("[AddTime]<@Time", new SqlParameter("@Time", DateTime.Now.AddDays(-days)));
        }
    }
}
