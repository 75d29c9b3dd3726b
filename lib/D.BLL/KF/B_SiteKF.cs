using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 在线客服参数（D_SiteKF，一行）
    /// </summary>
    public class B_SiteKF
    {
        private ITable<M_SiteKF> dal = new Table<M_SiteKF>("D_SiteKF", "Id");

        public M_SiteKF GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存在线客服参数
        /// </summary>
        public bool SetSiteUser(M_SiteKF model)
        {
            model.Id = GetModel().Id;
            return dal.Update(model);
        }
    }
}
