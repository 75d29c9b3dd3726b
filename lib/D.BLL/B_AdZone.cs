using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 广告位（D_AdZone）：标签页面只用到列表与单个广告位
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

        public int Add(M_AdZone model)
        {
            return dal.Add(model);
        }

        public bool Update(M_AdZone model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 广告类别删除后，其下的广告位归到顶级（ClassId 为 0）
        /// </summary>
        public void UpdateClassId(int classId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_AdZone] SET [ClassId]=0 WHERE [ClassId]=@ClassId", new SqlParameter("@ClassId", classId));
        }
    }
}
