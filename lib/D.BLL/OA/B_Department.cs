using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.OA.Model;
using D.SQLDAL;

namespace D.OA.BLL
{
    /// <summary>
    /// OA 部门（D_OA_Department）：ParentId 为上级部门，0 为顶级
    /// </summary>
    public class B_Department
    {
        private ITable<M_Department> dal = new Table<M_Department>("D_OA_Department", "Id");

        public int Add(M_Department model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Department model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除部门及其下级部门
        /// </summary>
        public void Delete(int id)
        {
            foreach (DataRow row in GetList(id).Rows)
                Delete((int)row["Id"]);
            dal.Delete(id);
        }

        public M_Department GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// parentId 的下一级部门，按排序值
        /// </summary>
        public DataTable GetList(int parentId)
        {
            return dal.GetTable("[ParentId]=@ParentId", "[OrderId],[Id]", new SqlParameter("@ParentId", parentId));
        }

        /// <summary>
        /// 从 parentId 起的部门树（部门表的各列，Name 按层级缩进），供列表和下拉列表用
        /// </summary>
        public DataTable GetDepartmentTree(int parentId)
        {
            DataTable all = dal.GetTable(null, "[OrderId],[Id]");
            DataTable tree = all.Clone();
            AddTree(all, tree, parentId, "", "│ ");
            return tree;
        }

        /// <summary>
        /// 把 all（已排好序）中 parentId 下的各级行依次加到 tree，Name 前加 prefix 和 "├ "，每深一级 prefix 加 indent（部门树、文件夹树共用）
        /// </summary>
        internal static void AddTree(DataTable all, DataTable tree, int parentId, string prefix, string indent)
        {
            foreach (DataRow row in all.Select("ParentId=" + parentId))
            {
                if (tree.Select("Id=" + row["Id"]).Length > 0)
                    continue;
                tree.ImportRow(row);
                tree.Rows[tree.Rows.Count - 1]["Name"] = prefix + "├ " + row["Name"];
                AddTree(all, tree, (int)row["Id"], prefix + indent, indent);
            }
        }
    }
}
