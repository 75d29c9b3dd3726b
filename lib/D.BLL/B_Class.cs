using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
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

        /// <summary>
        /// 添加分类，返回新分类的编号
        /// </summary>
        public int Add(M_Class model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改分类，添加时间不变
        /// </summary>
        public bool Update(M_Class model)
        {
            M_Class old = dal.GetModel(model.Id);
            if (old != null)
                model.AddTime = old.AddTime;
            return dal.Update(model);
        }

        /// <summary>
        /// 删除分类，其下级分类移到它的上级
        /// </summary>
        public bool Delete(int id)
        {
            M_Class model = dal.GetModel(id);
            if (model == null)
                return false;
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Class] SET [ParentId]=@ParentId WHERE [ParentId]=@Id", new SqlParameter("@ParentId", model.ParentId), new SqlParameter("@Id", id));
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该分类时返回 null
        /// </summary>
        public M_Class GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 全部分类
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id]");
        }

        /// <summary>
        /// 某类别中 parentId 的直接下级分类
        /// </summary>
        public DataTable GetChild(int parentId, string type)
        {
            return dal.GetTable("[ParentId]=@ParentId AND [Type]=@Type", "[OrderId],[Id]", new SqlParameter("@ParentId", parentId), new SqlParameter("@Type", type));
        }

        /// <summary>
        /// 从顶级分类到 id 的各级分类编号，逗号分开（导航用）；isSelf 为 false 时不含 id 本身
        /// </summary>
        public string GetParentId(int id, bool isSelf)
        {
            List<int> ids = new List<int>();
            for (int i = id; i != 0 && !ids.Contains(i); )
            {
                M_Class model = dal.GetModel(i);
                if (model == null)
                    break;
                ids.Insert(0, i);
                i = model.ParentId;
            }
            if (!isSelf && ids.Count > 0 && ids[ids.Count - 1] == id)
                ids.RemoveAt(ids.Count - 1);
            return string.Join(",", ids);
        }
}
}
