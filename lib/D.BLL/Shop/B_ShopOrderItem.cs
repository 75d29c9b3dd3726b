using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.SQLDAL;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 订单中的商品（D_ShopOrderItem）
    /// </summary>
    public class B_ShopOrderItem
    {
        private ITable<M_ShopOrderItem> dal = new Table<M_ShopOrderItem>("D_ShopOrderItem", "Id");

        public int Add(M_ShopOrderItem model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 删除订单 orderId 的商品
        /// </summary>
        public int Delete(int orderId)
        {
            return dal.Delete("[OrderId]=@OrderId", new SqlParameter("@OrderId", orderId));
        }

        public DataTable GetList(int orderId)
        {
            return dal.GetTable("[OrderId]=@OrderId", "[Id]", new SqlParameter("@OrderId", orderId));
        }
    }
}
