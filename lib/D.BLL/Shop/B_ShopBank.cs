using System.Data;
using D.Shop.Model;

namespace D.Shop.BLL
{
    /// <summary>
    /// 收款银行（D_ShopBank）
    /// </summary>
    public class B_ShopBank : B_ShopSetting<M_ShopBank>
    {
        public B_ShopBank() : base("D_ShopBank") { }

        public DataTable GetList()
        {
            return GetAll();
        }
    }
}
