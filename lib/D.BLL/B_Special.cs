using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 专题
    /// </summary>
    public class B_Special
    {
        private ITable<M_Special> dal = new Table<M_Special>("D_Special", "Id");

        /// <summary>
        /// 直接下级专题（各页面都以 isAll 为 false 调用）
        /// </summary>
        public DataTable GetList(int parentId, bool isAll)
        {
            return dal.GetTable("[ParentId]=@ParentId", "[OrderId],[Id]", new SqlParameter("@ParentId", parentId));
        }
    }
}
