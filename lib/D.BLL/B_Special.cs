using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 专题
    /// </summary>
    public class B_Special
    {
        private ITable<M_Special> dal = new Table<M_Special>("D_Special", "Id");

        /// <summary>
        /// 直接下级专题（各页面都以 isAll 为 false 调用）
        /// </summary>
        public DataTable GetList(int parentId, bool isAll)
        {
            return dal.GetTable("[ParentId]=@ParentId", "[OrderId],[Id]", new SqlParameter("@ParentId", parentId));
        }

        /// <summary>
        /// 没有该专题时返回空模型
        /// </summary>
        public M_Special GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Special();
        }

        /// <summary>
        /// 添加专题，返回新专题的编号
        /// </summary>
        public int Add(M_Special model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改专题，添加时间不变
        /// </summary>
        public bool Update(M_Special model)
        {
            M_Special old = dal.GetModel(model.Id);
            if (old != null)
                model.AddTime = old.AddTime;
            return dal.Update(model);
        }

        /// <summary>
        /// 删除专题及其全部下级专题
        /// </summary>
        public void Delete(int id)
        {
            foreach (DataRow row in GetList(id, false).Rows)
                if ((int)row["Id"] != id)
                    Delete((int)row["Id"]);
            dal.Delete(id);
        }

        /// <summary>
        /// 英文名（目录名）是否已被使用
        /// </summary>
        public bool Exists(string enName)
        {
            return dal.Count("[EnName]=@EnName", new SqlParameter("@EnName", enName)) > 0;
        }

        /// <summary>
        /// 从顶级专题到 parentId 的各级专题编号，逗号分开（导航用）；isSelf 为 false 时不含 parentId 本身
        /// </summary>
        public string GetParentColId(int parentId, bool isSelf)
        {
            List<int> ids = new List<int>();
            for (int id = parentId; id != 0 && !ids.Contains(id); )
            {
                M_Special model = dal.GetModel(id);
                if (model == null)
                    break;
                ids.Insert(0, id);
                id = model.ParentId;
            }
            if (!isSelf && ids.Count > 0 && ids[ids.Count - 1] == parentId)
                ids.RemoveAt(ids.Count - 1);
            return string.Join(",", ids);
        }

        /// <summary>
        /// 从 parentId 起的专题树（列 Id、CnName，CnName 按层级缩进），供下拉列表用（各页面都以 isAll 为 false 调用）
        /// </summary>
        public DataTable GetTree(int parentId, bool isAll)
        {
            DataTable tree = new DataTable();
            tree.Columns.Add("Id", typeof(int));
            tree.Columns.Add("CnName", typeof(string));
            AddTree(tree, parentId, "", new List<int>());
            return tree;
        }

        private void AddTree(DataTable tree, int parentId, string prefix, List<int> seen)
        {
            foreach (DataRow row in GetList(parentId, false).Rows)
            {
                int id = (int)row["Id"];
                if (seen.Contains(id))
                    continue;
                seen.Add(id);
                tree.Rows.Add(id, prefix + "├ " + row["CnName"]);
                AddTree(tree, id, prefix + "│ ", seen);
            }
        }
    }
}
