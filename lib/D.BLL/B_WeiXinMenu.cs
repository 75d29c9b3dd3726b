using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 微信公众号菜单（D_WeiXinMenu，一行），由 D.OAuth.WeiXin.Helper.CreateMenu 发送到微信
    /// </summary>
    public class B_WeiXinMenu
    {
        private ITable<M_WeiXinMenu> dal = new Table<M_WeiXinMenu>("D_WeiXinMenu", "Id");

        public M_WeiXinMenu GetModel()
        {
            return dal.GetModel("1=1");
        }

        /// <summary>
        /// 保存微信菜单
        /// </summary>
        public bool SetSite(M_WeiXinMenu model)
        {
            model.Id = GetModel().Id;
            return dal.Update(model);
        }
    }
}
