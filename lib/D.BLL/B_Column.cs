using System.Collections.Generic;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 栏目
    /// </summary>
    public class B_Column
    {
        private ITable<M_Column> dal = new Table<M_Column>("D_Column", "ColId");

        /// <summary>
        /// 没有该栏目时返回空模型
        /// </summary>
        public M_Column GetModel(int colId)
        {
            return dal.GetModel(colId) ?? new M_Column();
        }

        /// <summary>
        /// 从顶级栏目到 parentId 的各级栏目编号，逗号分开（导航用）；isSelf 为 false 时不含 parentId 本身
        /// </summary>
        public string GetParentColId(int parentId, bool isSelf)
        {
            List<int> ids = new List<int>();
            for (int id = parentId; id != 0 && !ids.Contains(id); )
            {
                M_Column model = dal.GetModel(id);
                if (model == null)
                    break;
                ids.Insert(0, id);
                id = model.ParentId;
            }
            if (!isSelf && ids.Count > 0 && ids[ids.Count - 1] == parentId)
                ids.RemoveAt(ids.Count - 1);
            return string.Join(",", ids);
        }
    }
}
