using System.Data;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 信息 IP 限制的分类（D_InfoIpClass）
    /// </summary>
    public class B_InfoIpClass
    {
        private ITable<M_InfoIpClass> dal = new Table<M_InfoIpClass>("D_InfoIpClass", "Id");

        public int Add(M_InfoIpClass model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_InfoIpClass model)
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
        public M_InfoIpClass GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_InfoIpClass();
        }

        /// <summary>
        /// 全部分类，按排序
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[OrderId] ASC,[Id] ASC");
        }
    }
}
