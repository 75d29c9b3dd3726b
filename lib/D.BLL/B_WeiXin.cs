using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 微信公众号参数（D_WeiXin，一行）
    /// </summary>
    public class B_WeiXin
    {
        private ITable<M_WeiXin> dal = new Table<M_WeiXin>("D_WeiXin", "Id");

        public M_WeiXin GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存微信参数
        /// </summary>
        public bool SetSite(M_WeiXin model)
        {
            model.Id = GetModel().Id;
            return dal.Update(model);
        }
    }
}
