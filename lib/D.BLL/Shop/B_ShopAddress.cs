using System.Data;
using System.Data.SqlClient;
using D.Conn;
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

        public bool Update(M_ShopAddress model)
        {
            return dal.Update(model);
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

        /// <summary>
        /// 把会员 userId 的地址 id 设为默认（手机版收货地址页的脚本调用）
        /// </summary>
        [AjaxPro.AjaxMethod]
        public void SetDefault(int userId, int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_ShopAddress] SET [IsDefault]=CASE WHEN [Id]=@Id THEN 1 ELSE 0 END WHERE [UserId]=@UserId",
                new SqlParameter("@Id", id), new SqlParameter("@UserId", userId));
        }
    }
}
