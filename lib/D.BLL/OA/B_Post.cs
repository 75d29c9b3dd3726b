using System.Data;
using D.IDAL;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// OA 岗位（D_OA_Post）
    /// </summary>
    public class B_Post
    {
        private ITable<M_Post> dal = new Table<M_Post>("D_OA_Post", "Id");

        public int Add(M_Post model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Post model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 岗位；不存在时为 null
        /// </summary>
        public M_Post GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 全部岗位，按排序值
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[OrderId],[Id]");
        }
    }
}
