using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 在线客服人员（D_KF_User）
    /// </summary>
    public class B_KF_User
    {
        private ITable<M_KF_User> dal = new Table<M_KF_User>("D_KF_User", "UserId");

        public int Add(M_KF_User model)
        {
            return dal.Add(model);
        }

        public M_KF_User GetModel(int userId)
        {
            return dal.GetModel(userId);
        }

        /// <summary>
        /// 客服人员列表（admin/kf/userlist.aspx）
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable("", "[UserId] DESC");
        }

        /// <summary>
        /// 修改资料（密码不变，改密码用 UpdatePassWord）
        /// </summary>
        public bool Update(M_KF_User model)
        {
            model.PassWord = GetModel(model.UserId).PassWord;
            return dal.Update(model);
        }

        public void UpdatePassWord(int userId, string passWord)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_KF_User] SET [PassWord]=@PassWord WHERE [UserId]=@UserId", new SqlParameter("@PassWord", passWord), new SqlParameter("@UserId", userId));
        }
    }
}
