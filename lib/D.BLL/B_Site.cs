using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 网站设置（D_Site 中的一条）
    /// </summary>
    public class B_Site
    {
        private ITable<M_Site> dal = new Table<M_Site>("D_Site", "SiteId");

        public M_Site GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存网站设置
        /// </summary>
        public bool SetSite(M_Site model)
        {
            model.SiteId = GetModel().SiteId;
            return dal.Update(model);
        }
    }
}
