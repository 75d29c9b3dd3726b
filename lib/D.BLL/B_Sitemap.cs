using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// Sitemap（D_Sitemap）：一个模型的信息生成一个 XML 文件
    /// </summary>
    public class B_Sitemap
    {
        private ITable<M_Sitemap> dal = new Table<M_Sitemap>("D_Sitemap", "Id");

        public int Add(M_Sitemap model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Sitemap model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该 Sitemap 时返回空模型
        /// </summary>
        public M_Sitemap GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Sitemap();
        }
    }
}
