using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// 内部邮件（D_OA_Email）：TypeId 1 收件箱 2 发件箱 3 草稿箱 4 回收站
    /// </summary>
    public class B_Email
    {
        private ITable<M_Email> dal = new Table<M_Email>("D_OA_Email", "Id");

        public int Add(M_Email model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Email model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Email GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 标为已读
        /// </summary>
        public void UpdateRead(int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_OA_Email] SET [IsRead]=1 WHERE [Id]=@Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 移到 typeId 所指的箱（4 回收站）
        /// </summary>
        public void UpdateType(int id, int typeId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_OA_Email] SET [TypeId]=@TypeId WHERE [Id]=@Id", new SqlParameter("@TypeId", typeId), new SqlParameter("@Id", id));
        }
    }
}
