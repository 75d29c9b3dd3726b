using System.Data.SqlClient;
using D.IDAL;
using D.SQLDAL;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 资金记录（D_ShopAccounts）：订单付款、帐户充值
    /// </summary>
    public class B_ShopAccounts
    {
        private ITable<M_ShopAccounts> dal = new Table<M_ShopAccounts>("D_ShopAccounts", "Id");

        public int Add(M_ShopAccounts model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 单号 orderNum 是否已有付款状态为 payStatus 的记录
        /// </summary>
        public bool Exists(string orderNum, int payStatus)
        {
            return dal.Count("[OrderNum]=@OrderNum AND [PayStatus]=@PayStatus", new SqlParameter("@OrderNum", orderNum ?? ""), new SqlParameter("@PayStatus", payStatus)) > 0;
        }
    }
}
