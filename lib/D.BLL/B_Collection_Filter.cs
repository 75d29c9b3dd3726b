using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 采集过滤器（D_Collection_Filter）
    /// </summary>
    public class B_Collection_Filter
    {
        private ITable<M_Collection_Filter> dal = new Table<M_Collection_Filter>("D_Collection_Filter", "ID");

        public int Add(M_Collection_Filter model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Collection_Filter model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 该名称的过滤器编号，没有时为 0
        /// </summary>
        public int Exists(string name)
        {
            M_Collection_Filter model = dal.GetModel("[Name]=@Name", new SqlParameter("@Name", name));
            return model == null ? 0 : model.ID;
        }

        /// <summary>
        /// 全部过滤器（列 Id、Name...）
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[ID]");
        }

        /// <summary>
        /// 没有该过滤器时返回 null
        /// </summary>
        public M_Collection_Filter GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 把过滤器用在代码上：简单过滤替换代码，高级过滤替换开始到结束代码之间（含两端）
        /// </summary>
        public string Apply(M_Collection_Filter model, string code)
        {
            if (model.Type == 1)
                return code.Replace(model.BeginCode, model.Replace);
            return new B_Collection_Common().GetReplaceCode(code, model.BeginCode, model.EndCode, model.Replace);
        }
    }
}
