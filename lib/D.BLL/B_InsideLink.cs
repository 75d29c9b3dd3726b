using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 站内链接（D_InsideLink）
    /// </summary>
    public class B_InsideLink
    {
        private ITable<M_InsideLink> dal = new Table<M_InsideLink>("D_InsideLink", "Id");

        public int Add(M_InsideLink model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_InsideLink model)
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
        public M_InsideLink GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_InsideLink();
        }
    }
}
