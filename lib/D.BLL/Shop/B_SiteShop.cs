using D.IDAL;
using D.SQLDAL;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 商店设置（D_SiteShop 中的一条）
    /// </summary>
    public class B_SiteShop
    {
        private ITable<M_SiteShop> dal = new Table<M_SiteShop>("D_SiteShop", "Id");

        public M_SiteShop GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存商店设置
        /// </summary>
        public bool SetSiteShop(M_SiteShop model)
        {
            model.Id = GetModel().Id;
            return dal.Update(model);
        }
    }
}
