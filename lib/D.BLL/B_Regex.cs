using System.Data;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 验证用的正则表达式
    /// </summary>
    public class B_Regex
    {
        private ITable<M_Regex> dal = new Table<M_Regex>("D_Regex", "RegexId");

        public DataTable GetAll()
        {
            return dal.GetTable(null, "[RegexId]");
        }

        public int Add(M_Regex model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_Regex model)
        {
            model.AddTime = dal.GetModel(model.RegexId).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回 null
        /// </summary>
        public M_Regex GetModel(int id)
        {
            return dal.GetModel(id);
        }
    }
}
