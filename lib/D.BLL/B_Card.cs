using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员充值卡（D_Card）：后台 admin/user 批量创建、修改、删除，会员在会员中心使用
    /// </summary>
    public class B_Card
    {
        private ITable<M_Card> dal = new Table<M_Card>("D_Card", "Id");

        public M_Card GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public int Add(M_Card model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改充值卡的密码、面值、点数、金额、有效期和截止日期（卡号、使用者和状态不变）
        /// </summary>
        public bool Update(M_Card model)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Card] SET [PassWord]=@PassWord,[ParValue]=@ParValue,[Point]=@Point,[Money]=@Money,[Expire]=@Expire,[ExpireTime]=@ExpireTime WHERE [Id]=@Id",
                new SqlParameter("@PassWord", model.PassWord ?? ""), new SqlParameter("@ParValue", model.ParValue), new SqlParameter("@Point", model.Point), new SqlParameter("@Money", model.Money),
                new SqlParameter("@Expire", model.Expire), new SqlParameter("@ExpireTime", model.ExpireTime), new SqlParameter("@Id", model.Id)) > 0;
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 卡号是否已有
        /// </summary>
        public bool Exists(string number)
        {
            return dal.Count("[Number]=@Number", new SqlParameter("@Number", number ?? "")) > 0;
        }

        /// <summary>
        /// 一批中的第 index 张卡的卡号或密码：前缀 prefix、四位序号，再加八位随机数字
        /// </summary>
        public string GetNumber(string prefix, int index)
        {
            byte[] bytes = new byte[8];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return prefix + index.ToString("D4") + (BitConverter.ToUInt64(bytes, 0) % 100000000).ToString("D8");
        }

        /// <summary>
        /// 卡号和密码都对上的充值卡，没有时为 null
        /// </summary>
        public M_Card GetModel(string number, string passWord)
        {
            return dal.GetModel("[Number]=@Number AND [PassWord]=@PassWord", new SqlParameter("@Number", number ?? ""), new SqlParameter("@PassWord", passWord ?? ""));
        }

        /// <summary>
        /// 记下充值卡 id 由会员 userId 在 time 使用（state 1 已使用）
        /// </summary>
        public void UsrCard(int id, int userId, int state, DateTime time)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Card] SET [UserId]=@UserId,[State]=@State,[UseTime]=@UseTime WHERE [Id]=@Id",
                new SqlParameter("@UserId", userId), new SqlParameter("@State", state), new SqlParameter("@UseTime", time), new SqlParameter("@Id", id));
        }
    }
}
