using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 信息的评论（D_Comment）：后台的审核、推荐、删除；前台发表评论的成员由前台模块补上
    /// </summary>
    public class B_Comment
    {
        private ITable<M_Comment> dal = new Table<M_Comment>("D_Comment", "Id");

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 审核通过
        /// </summary>
        public void Auditing(int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Comment] SET [Auditing]=1 WHERE [Id]=@Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 设为推荐（commend 为 true）或取消推荐
        /// </summary>
        public void Commend(int id, bool commend)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Comment] SET [IsCommend]=@IsCommend WHERE [Id]=@Id", new SqlParameter("@IsCommend", commend), new SqlParameter("@Id", id));
        }
    }
}
