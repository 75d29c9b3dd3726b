using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 分类（D_Class）：样式、标签等的分类，Type 区分类别（如 "style"）
    /// </summary>
    public class B_Class
    {
        private ITable<M_Class> dal = new Table<M_Class>("D_Class", "Id");

        /// <summary>
        /// 某类别从 parentId 起的分类树（列 id、name，name 按层级缩进）
        /// </summary>
        public DataTable GetTree(int parentId, string type)
        {
            DataTable tree = new DataTable();
            tree.Columns.Add("id", typeof(int));
            tree.Columns.Add("name", typeof(string));
            AddTree(tree, parentId, type, "");
            return tree;
        }

        private void AddTree(DataTable tree, int parentId, string type, string prefix)
        {
            foreach (M_Class model in dal.GetList("[ParentId]=@ParentId AND [Type]=@Type", "[OrderId],[Id]", new SqlParameter("@ParentId", parentId), new SqlParameter("@Type", type)))
            {
                tree.Rows.Add(model.Id, prefix + model.Name);
                if (model.Id != parentId)
                    AddTree(tree, model.Id, type, prefix + "│ ");
            }
        }
    }
}
