using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 邮件地址簿（D_Email）：发送邮件时勾选“保存邮件地址”所存的收件地址
    /// </summary>
    public class B_Email
    {
        private ITable<M_Email> dal = new Table<M_Email>("D_Email", "Id");

        public int Add(M_Email model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 地址簿中是否已有该地址
        /// </summary>
        public bool Exists(string email)
        {
            return dal.Count("[Email]=@Email", new SqlParameter("@Email", email)) > 0;
        }
    }
}
