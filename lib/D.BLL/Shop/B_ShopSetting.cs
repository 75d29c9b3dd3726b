using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.SQLDAL;

namespace D.Shop.BLL
{
    /// <summary>
    /// 商城设置表（付款方式、支付平台、银行、送货方式）的共同操作：每表有 IsDefault（默认）和 IsDisabled（为 true 时启用，列表上显示“禁用”按钮）
    /// </summary>
    public class B_ShopSetting<T> where T : new()
    {
        protected readonly string tableName;
        protected ITable<T> dal;

        public B_ShopSetting(string tableName)
        {
            this.tableName = tableName;
            dal = new Table<T>(tableName, "Id");
        }

        public int Add(T model)
        {
            return dal.Add(model);
        }

        public bool Update(T model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public T GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 全部，默认的在前
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable("", "[IsDefault] DESC,[Id]");
        }

        /// <summary>
        /// 启用的，默认的在前（前台选择用）
        /// </summary>
        public DataTable GetIsDisabled()
        {
            return dal.GetTable("[IsDisabled]=1", "[IsDefault] DESC,[Id]");
        }

        /// <summary>
        /// 设为默认（只有一个默认，默认的同时启用）
        /// </summary>
        public void SetDefault(int id)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [" + tableName + "] SET [IsDefault]=0 WHERE [Id]<>@Id;UPDATE [" + tableName + "] SET [IsDefault]=1,[IsDisabled]=1 WHERE [Id]=@Id", new SqlParameter("@Id", id));
        }

        public void SetDisabled(int id, bool isDisabled)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [" + tableName + "] SET [IsDisabled]=@IsDisabled WHERE [Id]=@Id", new SqlParameter("@IsDisabled", isDisabled), new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 默认的一条（启用的）；表中还没有数据时先添入新站点的默认数据
        /// </summary>
        public DataTable BindDefaultData()
        {
            if (dal.Count("") == 0)
                foreach (T model in DefaultData())
                    dal.Add(model);
            DataTable dt = dal.GetTable("[IsDisabled]=1", "[IsDefault] DESC,[Id]");
            while (dt.Rows.Count > 1)
                dt.Rows.RemoveAt(1);
            return dt;
        }

        /// <summary>
        /// 新站点的默认数据
        /// </summary>
        protected virtual T[] DefaultData()
        {
            return new T[0];
        }
    }
}
