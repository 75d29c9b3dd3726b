using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 数据源（D_DataSource）：一条 SQL，Type 为 0 时在本站数据库执行，否则在该编号的外部数据库（D_Outdatabase）执行
    /// </summary>
    public class B_DataSource
    {
        private ITable<M_DataSource> dal = new Table<M_DataSource>("D_DataSource", "Id");

        public int Add(M_DataSource model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改数据源，名称与添加时间不变
        /// </summary>
        public bool Update(M_DataSource model)
        {
            M_DataSource old = dal.GetModel(model.Id);
            if (old != null)
            {
                model.Name = old.Name;
                model.AddTime = old.AddTime;
            }
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该数据源时返回空模型
        /// </summary>
        public M_DataSource GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_DataSource();
        }

        /// <summary>
        /// 该名称是否已被使用
        /// </summary>
        public bool Exists(string name)
        {
            return dal.Count("[Name]=@Name", new SqlParameter("@Name", name)) > 0;
        }

        /// <summary>
        /// 全部数据源，按排序
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[TopNum],[Id]");
        }

        /// <summary>
        /// 执行数据源的 SQL（其中的 {D_@_参数} 换成当前请求中的值），返回结果
        /// </summary>
        public DataTable GetData(int id)
        {
            M_DataSource model = GetModel(id);
            if (string.IsNullOrEmpty(model.Sql))
                return new DataTable();
            B_LabelParam bllLabelParam = new B_LabelParam();
            string sql = Regex.Replace(model.Sql, "{D_@_(.*?)}", m => bllLabelParam.GetParamResult(m.Groups[1].Value), RegexOptions.IgnoreCase);
            return new B_Outdatabase().ExecuteTable(sql, model.Type);
        }
    }
}
