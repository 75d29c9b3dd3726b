using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model.Ask;
using D.SQLDAL;

namespace D.BLL.Ask
{
    /// <summary>
    /// 问答的分类（D_Ask_Class，模型 D.Model.Ask.M_Class）
    /// </summary>
    public class B_Class
    {
        private ITable<M_Class> dal = new Table<M_Class>("D_Ask_Class", "ClassId");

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
            M_Class old = dal.GetModel(model.ClassId);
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
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Ask_Class] SET [ParentId]=@ParentId WHERE [ParentId]=@Id", new SqlParameter("@ParentId", model.ParentId), new SqlParameter("@Id", id));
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
        /// parentId 的直接下级分类
        /// </summary>
        public DataTable GetList(int parentId)
        {
            return dal.GetTable("[ParentId]=@ParentId", "[OrderId],[ClassId]", new SqlParameter("@ParentId", parentId));
        }

        /// <summary>
        /// 从 parentId 起的分类树（列 ClassId、CnName，CnName 按层级缩进）
        /// </summary>
        public DataTable GetClassTree(int parentId)
        {
            DataTable tree = new DataTable();
            tree.Columns.Add("ClassId", typeof(int));
            tree.Columns.Add("CnName", typeof(string));
            AddTree(tree, parentId, "");
            return tree;
        }

        private void AddTree(DataTable tree, int parentId, string prefix)
        {
            foreach (M_Class model in dal.GetList("[ParentId]=@ParentId", "[OrderId],[ClassId]", new SqlParameter("@ParentId", parentId)))
            {
                tree.Rows.Add(model.ClassId, prefix + model.CnName);
                if (model.ClassId != parentId)
                    AddTree(tree, model.ClassId, prefix + "│ ");
            }
        }

        /// <summary>
        /// 从顶级分类到 id 的各级分类编号，逗号分开（导航用）；isSelf 为 false 时不含 id 本身
        /// </summary>
        public string GetParentColId(int id, bool isSelf)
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

        /// <summary>
        /// id 与它的全部下级分类的编号，逗号分开
        /// </summary>
        public string GetChildId(int id)
        {
            List<string> ids = new List<string> { id.ToString() };
            foreach (DataRow row in GetClassTree(id).Rows)
                ids.Add(row["ClassId"].ToString());
            return string.Join(",", ids);
        }
    }
}
