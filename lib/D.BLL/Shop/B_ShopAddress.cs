using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.SQLDAL;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 会员的收货地址（D_ShopAddress，手机版）
    /// </summary>
    public class B_ShopAddress
    {
        private ITable<M_ShopAddress> dal = new Table<M_ShopAddress>("D_ShopAddress", "Id");

        public int Add(M_ShopAddress model)
        {
            return dal.Add(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_ShopAddress GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 会员 userId 的地址
        /// </summary>
        public DataTable GetList(int userId)
        {
            return dal.GetTable("[UserId]=@UserId", "[IsDefault] DESC,[Id] DESC", new SqlParameter("@UserId", userId));
        }
    }
}
