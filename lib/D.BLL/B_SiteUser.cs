using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员设置（D_SiteUser 中的一条）
    /// </summary>
    public class B_SiteUser
    {
        private ITable<M_SiteUser> dal = new Table<M_SiteUser>("D_SiteUser", "Id");

        public M_SiteUser GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存会员设置
        /// </summary>
        public bool SetSiteUser(M_SiteUser model)
        {
            model.Id = GetModel().Id;
            return dal.Update(model);
        }
    }
}
