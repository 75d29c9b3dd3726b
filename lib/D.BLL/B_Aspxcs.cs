using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 录入界面的自定义代码（D_Aspxcs）：TypeId 为界面类型，TableId 为界面编号
    /// </summary>
    public class B_Aspxcs
    {
        private ITable<M_Aspxcs> dal = new Table<M_Aspxcs>("D_Aspxcs", "Id");

        private static SqlParameter[] Key(int typeId, int tableId)
        {
            return new[] { new SqlParameter("@TypeId", typeId), new SqlParameter("@TableId", tableId) };
        }

        public bool Exists(int typeId, int tableId)
        {
            return dal.Count("[TypeId]=@TypeId AND [TableId]=@TableId", Key(typeId, tableId)) > 0;
        }

        /// <summary>
        /// 没有时返回 null
        /// </summary>
        public M_Aspxcs GetModel(int typeId, int tableId)
        {
            return dal.GetModel("[TypeId]=@TypeId AND [TableId]=@TableId", Key(typeId, tableId));
        }

        public int Add(M_Aspxcs model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 按 TypeId、TableId 修改代码
        /// </summary>
        public void Update(M_Aspxcs model)
        {
            M_Aspxcs old = GetModel(model.TypeId, model.TableId);
            model.Id = old.Id;
            model.AddTime = old.AddTime;
            dal.Update(model);
        }
    }
}
