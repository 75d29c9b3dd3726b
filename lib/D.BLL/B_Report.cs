using System.Data;
using System.Data.SqlClient;
using D.Conn;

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
    }
}
