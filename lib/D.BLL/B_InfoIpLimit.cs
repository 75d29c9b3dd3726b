using System.Data;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 信息 IP 限制规则（D_InfoIpLimit）
    /// </summary>
    public class B_InfoIpLimit
    {
        private ITable<M_InfoIpLimit> dal = new Table<M_InfoIpLimit>("D_InfoIpLimit", "Id");

        public int Add(M_InfoIpLimit model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_InfoIpLimit model)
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
        public M_InfoIpLimit GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_InfoIpLimit();
        }

        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id] DESC");
        }
    }
}
