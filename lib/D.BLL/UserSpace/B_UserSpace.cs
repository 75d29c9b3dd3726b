using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员空间（D_UserSpace，每个会员一个，按 UserId）
    /// </summary>
    public class B_UserSpace
    {
        private ITable<M_UserSpace> dal = new Table<M_UserSpace>("D_UserSpace", "Id");

        public int Add(M_UserSpace model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 会员 userId 的空间，没有开通时为 null
        /// </summary>
        public M_UserSpace GetModel(int userId)
        {
            return dal.GetModel("[UserId]=@UserId", new SqlParameter("@UserId", userId));
        }

        /// <summary>
        /// 修改会员 model.UserId 的空间（开通时间与二级域名不变）
        /// </summary>
        public bool Update(M_UserSpace model)
        {
            M_UserSpace old = GetModel(model.UserId);
            model.Id = old.Id;
            model.AddTime = old.AddTime;
            if (old.Domain.Length > 0)
                model.Domain = old.Domain;
            return dal.Update(model);
        }

        /// <summary>
        /// 使用二级域名 domain 的空间，没有时为 null
        /// </summary>
        public DataRow getDomain(string domain)
        {
            DataTable dt = dal.GetTable("[Domain]=@Domain", "", new SqlParameter("@Domain", domain.ToLower()));
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
    }
}
