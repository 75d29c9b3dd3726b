using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 采集项目的列表页规则（D_Collection_List），一个项目一行，按 ItemId 取
    /// </summary>
    public class B_Collection_List
    {
        private ITable<M_Collection_List> dal = new Table<M_Collection_List>("D_Collection_List", "Id");

        public int Add(M_Collection_List model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 按 ItemId 修改项目的列表页规则
        /// </summary>
        public bool Update(M_Collection_List model)
        {
            M_Collection_List old = GetModel(model.ItemId);
            if (old == null)
                return false;
            model.Id = old.Id;
            return dal.Update(model);
        }

        public bool Exists(int itemId)
        {
            return GetModel(itemId) != null;
        }

        /// <summary>
        /// 项目的列表页规则，没有时返回 null
        /// </summary>
        public M_Collection_List GetModel(int itemId)
        {
            return dal.GetModel("[ItemId]=@ItemId", new SqlParameter("@ItemId", itemId));
        }
    }
}
