using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// VS free 标签（D_VSLabel）
    /// </summary>
    public class B_VSLabel
    {
        private ITable<M_VSLabel> dal = new Table<M_VSLabel>("D_VSLabel", "Id");

        /// <summary>
        /// 按名称（{D_VS_名称} 中的名称）取标签，没有时返回 null
        /// </summary>
        public M_VSLabel GetModel(string name)
        {
            return dal.GetModel("[Name]=@Name", new SqlParameter("@Name", "{D_VS_" + name + "}"));
        }
    }
}
