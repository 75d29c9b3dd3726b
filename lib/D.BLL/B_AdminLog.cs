using System;
using System.Data.SqlClient;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 管理员日志
    /// </summary>
    public class B_AdminLog
    {
        private ITable<M_AdminLog> dal = new Table<M_AdminLog>("D_AdminLog", "Id");

        /// <summary>
        /// 记录日志（登录失败等尚无登录管理员时）
        /// </summary>
        public int Add(int adminId, string userName, string logType, string content)
        {
            M_AdminLog model = new M_AdminLog();
            model.AdminId = adminId;
            model.UserName = userName;
            model.LogType = logType;
            model.Content = content;
            model.Ip = Function.GetIp();
            model.AddTime = DateTime.Now;
            return dal.Add(model);
        }

        /// <summary>
        /// 记录当前登录管理员的日志
        /// </summary>
        public int Add(string logType, string content)
        {
            M_Admin admin = new B_Admin().GetLoginModel();
            return admin == null ? Add(0, "", logType, content) : Add(admin.AdminId, admin.UserName, logType, content);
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
