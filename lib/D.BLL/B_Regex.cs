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
    }
}
