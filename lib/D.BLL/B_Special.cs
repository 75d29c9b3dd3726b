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
        /// 下级专题：isAll 为 true 时含各级下级，否则只有直接下级
        /// </summary>
        public DataTable GetList(int parentId, bool isAll)
        {
            DataTable dt = dal.GetTable("[ParentId]=@ParentId", "[OrderId],[Id]", new SqlParameter("@ParentId", parentId));
            if (isAll)
            {
                foreach (DataRow row in dt.Copy().Rows)
                    dt.Merge(GetList((int)row["Id"], true));
            }
            return dt;
        }
    }
}
