using System.Data;
using System.Data.SqlClient;
using D.BLL;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 订单（D_ShopOrders）：Status -1 已取消 0 未确认 1 已确认 2 已完成；PaymentStatus -1 已退款 0 未付款 1 已付款；
    /// DeliverStatus 0 未发货 1 正在出库 2 已发货 3 已收货
    /// </summary>
    public class B_ShopOrders
    {
        private ITable<M_ShopOrders> dal = new Table<M_ShopOrders>("D_ShopOrders", "OrderId");

        public int Add(M_ShopOrders model)
        {
            return dal.Add(model);
        }

        public bool Delete(int orderId)
        {
            return dal.Delete(orderId);
        }

        public M_ShopOrders GetModel(int orderId)
        {
            return dal.GetModel(orderId);
        }

        public M_ShopOrders GetModel(string orderNum)
        {
            return dal.GetModel("[OrderNum]=@OrderNum", new SqlParameter("@OrderNum", orderNum ?? ""));
        }

        /// <summary>
        /// 改订单的状态：type 1 订单状态 Status，2 付款状态 PaymentStatus，3 配送状态 DeliverStatus
        /// </summary>
        public void UpdateOrderStatus(string orderNum, int status, int type)
        {
            string field = type == 1 ? "Status" : type == 2 ? "PaymentStatus" : "DeliverStatus";
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_ShopOrders] SET [" + field + "]=@Status WHERE [OrderNum]=@OrderNum",
                new SqlParameter("@Status", status), new SqlParameter("@OrderNum", orderNum ?? ""));
        }

        /// <summary>
        /// 发货：送货方式、货运单号，配送状态为已发货
        /// </summary>
        public void UpdateDeliverNumber(int orderId, int deliverTypeId, string deliverNumber)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_ShopOrders] SET [DeliverTypeId]=@DeliverTypeId,[DeliverNumber]=@DeliverNumber,[DeliverStatus]=2 WHERE [OrderId]=@OrderId",
                new SqlParameter("@DeliverTypeId", deliverTypeId), new SqlParameter("@DeliverNumber", deliverNumber ?? ""), new SqlParameter("@OrderId", orderId));
        }

        /// <summary>
        /// 付款后减去订单中各商品的库存（商店设置为检查库存时）
        /// </summary>
        public void UpdateKucun(string orderNum)
        {
            M_ShopOrders order = GetModel(orderNum);
            if (order == null || new B_SiteShop().GetModel().Iskucun != 1)
                return;
            foreach (DataRow dr in new B_ShopOrderItem().GetList(order.OrderId).Rows)
            {
                M_InfoModel model = new B_InfoModel().GetModel(int.Parse(dr["ModelId"].ToString()));
                if (model != null && model.TableName.Length > 0)
                    SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [" + model.TableName + "] SET [Kucun]=[Kucun]-@Number WHERE [Id]=@Id",
                        new SqlParameter("@Number", dr["Number"]), new SqlParameter("@Id", dr["InfoId"]));
            }
        }

        public static string GetOrderStatus(string status)
        {
            switch (status)
            {
                case "-1": return "已取消";
                case "1": return "已确认";
                case "2": return "已完成";
            }
            return "未确认";
        }

        public static string GetPaymentStatus(string status)
        {
            switch (status)
            {
                case "-1": return "已退款";
                case "1": return "已付款";
            }
            return "未付款";
        }

        public static string GetDeliverStatus(string status)
        {
            switch (status)
            {
                case "1": return "正在出库";
                case "2": return "已发货";
                case "3": return "已收货";
            }
            return "未发货";
        }

        /// <summary>
        /// 微信提醒消息：模板 template（Encode 过的，微信参数中）中的 {OrderNum} {UserName} {TatalPrice} {TatalMoney} 换成订单的，
        /// {Bili} 换成提成比例 bili（%），{TiCheng} 换成商品金额的提成，{Time} 换成 time
        /// </summary>
        public string GetWeiXinTiXingText(int orderId, int bili, string template, string time)
        {
            M_ShopOrders order = GetModel(orderId) ?? new M_ShopOrders();
            return D.Common.Function.Decode(template ?? "").Replace("{OrderNum}", order.OrderNum).Replace("{UserName}", order.UserName)
                .Replace("{TatalPrice}", order.TatalPrice.ToString()).Replace("{TatalMoney}", order.TatalMoney.ToString())
                .Replace("{Bili}", bili.ToString()).Replace("{TiCheng}", (order.TatalPrice * bili / 100).ToString()).Replace("{Time}", time);
        }

        /// <summary>
        /// 订单的提成已发给各级上级（FanXian 为 1）
        /// </summary>
        public void UpdateFanXian(int orderId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_ShopOrders] SET [FanXian]=1 WHERE [OrderId]=@OrderId", new SqlParameter("@OrderId", orderId));
        }
    }
}
