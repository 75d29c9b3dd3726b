using System;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.SQLDAL;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 会员的配送信息（D_ShopDistributionAddress，每个会员一条，按 UserId）
    /// </summary>
    public class B_ShopDistributionAddress
    {
        private ITable<M_ShopDistributionAddress> dal = new Table<M_ShopDistributionAddress>("D_ShopDistributionAddress", "Id");

        public M_ShopDistributionAddress GetModel(int userId)
        {
            return dal.GetModel("[UserId]=@UserId", new SqlParameter("@UserId", userId));
        }

        public bool Exists(int userId)
        {
            return dal.Count("[UserId]=@UserId", new SqlParameter("@UserId", userId)) > 0;
        }

        public int Add(M_ShopDistributionAddress model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改会员的收货人信息（送货、付款方式不变）
        /// </summary>
        public void Update(M_ShopDistributionAddress model)
        {
            M_ShopDistributionAddress old = GetModel(model.UserId);
            model.Id = old.Id;
            model.AddTime = old.AddTime;
            model.DeliverTypeId = old.DeliverTypeId;
            model.PaymentTypeId = old.PaymentTypeId;
            model.PayPlatformId = old.PayPlatformId;
            dal.Update(model);
        }

        public void UpdateDeliverType(int userId, int deliverTypeId, DateTime updateTime)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_ShopDistributionAddress] SET [DeliverTypeId]=@Id,[UpdateTime]=@Time WHERE [UserId]=@UserId",
                new SqlParameter("@Id", deliverTypeId), new SqlParameter("@Time", updateTime), new SqlParameter("@UserId", userId));
        }

        public void UpdatePaymentType(int userId, int paymentTypeId, int payPlatformId, DateTime updateTime)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_ShopDistributionAddress] SET [PaymentTypeId]=@Id,[PayPlatformId]=@PayId,[UpdateTime]=@Time WHERE [UserId]=@UserId",
                new SqlParameter("@Id", paymentTypeId), new SqlParameter("@PayId", payPlatformId), new SqlParameter("@Time", updateTime), new SqlParameter("@UserId", userId));
        }
    }
}
