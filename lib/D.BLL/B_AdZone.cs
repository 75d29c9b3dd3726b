using System.Data;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 广告位（D_AdZone）：标签页面只用到列表与单个广告位，其余成员由广告模块补上
    /// </summary>
    public class B_AdZone
    {
        private ITable<M_AdZone> dal = new Table<M_AdZone>("D_AdZone", "Id");

        /// <summary>
        /// 全部广告位
        /// </summary>
        public DataTable GetList()
        {
            return dal.GetTable(null, "[Id]");
        }

        /// <summary>
        /// 没有该广告位时返回 null
        /// </summary>
        public M_AdZone GetModel(int id)
        {
            return dal.GetModel(id);
        }
    }
}
