using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 友情链接（D_Link）
    /// </summary>
    public class B_Link
    {
        private ITable<M_Link> dal = new Table<M_Link>("D_Link", "Id");

        public int Add(M_Link model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_Link model)
        {
            model.AddTime = GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回空模型
        /// </summary>
        public M_Link GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Link();
        }
    }
}
