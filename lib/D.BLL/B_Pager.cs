using System.Data;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 分页样式（D_Pager）
    /// </summary>
    public class B_Pager
    {
        private ITable<M_Pager> dal = new Table<M_Pager>("D_Pager", "Id");

        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Pager] ORDER BY [Id] ASC");
        }

        public int Add(M_Pager model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_Pager model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回 null
        /// </summary>
        public M_Pager GetModel(int id)
        {
            return dal.GetModel(id);
        }
    }
}
