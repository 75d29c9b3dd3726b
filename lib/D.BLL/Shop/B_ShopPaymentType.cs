using System;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 付款方式（D_ShopPaymentType）
    /// </summary>
    public class B_ShopPaymentType : B_ShopSetting<M_ShopPaymentType>
    {
        public B_ShopPaymentType() : base("D_ShopPaymentType") { }

        protected override M_ShopPaymentType[] DefaultData()
        {
            return new[] {
                new M_ShopPaymentType { Name = "在线支付", ClassId = 1, IsDefault = true, IsDisabled = true, AddTime = DateTime.Now, UpdateTime = DateTime.Now },
                new M_ShopPaymentType { Name = "银行汇款", ClassId = 3, IsDisabled = true, AddTime = DateTime.Now, UpdateTime = DateTime.Now } };
        }
    }
}
