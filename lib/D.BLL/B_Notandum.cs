using System;
using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 备忘录（后台头部的提醒用 AjaxPro 调用）：管理员的（AdminId）和会员的（UserId）
    /// </summary>
    public class B_Notandum
    {
        private ITable<M_Notandum> dal = new Table<M_Notandum>("D_Notandum", "Id");

        public int Add(M_Notandum model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_Notandum model)
        {
            model.AddTime = GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回空模型
        /// </summary>
        public M_Notandum GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Notandum();
        }

        /// <summary>
        /// 标为已读
        /// </summary>
        public void SetRead(int id)
        {
            M_Notandum model = dal.GetModel(id);
            if (model != null && !model.IsRead)
            {
                model.IsRead = true;
                dal.Update(model);
            }
        }

        /// <summary>
        /// 到了提醒时间的备忘录（日期前 Day 天起）：field 为 "AdminId" 或 "UserId"，id 为其编号；按日期排
        /// </summary>
        public DataTable Maturity(string field, int id)
        {
            if (field != "AdminId" && field != "UserId")
                throw new ArgumentException("field");
            DataTable dt = dal.GetTable("[" + field + "]=@Id", "[Date] ASC,[Id] ASC", new SqlParameter("@Id", id));
            foreach (DataRow row in dt.Select())
            {
                if (row["Date"] == DBNull.Value || ((DateTime)row["Date"]).AddDays(-Convert.ToInt32(row["Day"])) > DateTime.Now)
                    row.Delete();
            }
            dt.AcceptChanges();
            return dt;
        }
    }
}
