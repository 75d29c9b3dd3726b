using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 会员的举报（D_Report）
    /// </summary>
    public class B_Report
    {
        public void Delete(int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_Report] WHERE [Id]=@Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 添加举报，记下举报会员的用户名（游客为空）
        /// </summary>
        public void Add(M_Report model)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_Report] ([Url],[Content],[UserId],[UserName],[Ip],[AddTime]) VALUES (@Url,@Content,@UserId,(SELECT [UserName] FROM [D_User] WHERE [UserId]=@UserId),@Ip,@AddTime)",
                new SqlParameter("@Url", model.url), new SqlParameter("@Content", model.Content), new SqlParameter("@UserId", model.UserId), new SqlParameter("@Ip", model.Ip), new SqlParameter("@AddTime", model.AddTime));
        }
    }
}
