using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 投票项（D_VoteResult）：ItemId 为所属投票，Number 为票数
    /// </summary>
    public class B_VoteResult
    {
        /// <summary>
        /// 一个投票的全部投票项，按 OrderId
        /// </summary>
        public DataTable GetList(int itemId)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_VoteResult] WHERE [ItemId]=@ItemId ORDER BY [OrderId],[Id]", new SqlParameter("@ItemId", itemId));
        }

        /// <summary>
        /// 投票 itemId 的投票项加一票
        /// </summary>
        public void AddNumber(int id, int itemId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_VoteResult] SET [Number]=[Number]+1 WHERE [Id]=@Id AND [ItemId]=@ItemId", new SqlParameter("@Id", id), new SqlParameter("@ItemId", itemId));
        }

        private ITable<M_VoteResult> dal = new Table<M_VoteResult>("D_VoteResult", "Id");

        public int Add(M_VoteResult model)
        {
            return dal.Add(model);
        }

        public bool Update(M_VoteResult model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 删除一个投票的全部投票项
        /// </summary>
        public void DeleteList(int itemId)
        {
            dal.Delete("[ItemId]=@ItemId", new SqlParameter("@ItemId", itemId));
        }
    }
}
