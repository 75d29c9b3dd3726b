using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 试卷分类（D_ExamClass）：分类树、增改和子分类
    /// </summary>
    public class B_ExamClass
    {
        private ITable<M_ExamClass> dal = new Table<M_ExamClass>("D_ExamClass", "Id");

        /// <summary>
        /// 从 parentId 起的分类树（列 Id、CnName，CnName 按层级缩进）
        /// </summary>
        public DataTable GetClassTree(int parentId)
        {
            DataTable tree = new DataTable();
            tree.Columns.Add("Id", typeof(int));
            tree.Columns.Add("CnName", typeof(string));
            AddTree(tree, parentId, "");
            return tree;
        }

        private void AddTree(DataTable tree, int parentId, string prefix)
        {
            foreach (DataRow row in GetList(parentId).Rows)
            {
                tree.Rows.Add(row["Id"], prefix + row["CnName"]);
                if ((int)row["Id"] != parentId)
                    AddTree(tree, (int)row["Id"], prefix + "│ ");
            }
        }

        public int Add(M_ExamClass model)
        {
            return dal.Add(model);
        }

        public bool Update(M_ExamClass model)
        {
            return dal.Update(model);
        }

        public M_ExamClass GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 英文名（目录名）是否已有
        /// </summary>
        public bool Exists(string enName)
        {
            return dal.Count("[EnName]=@EnName", new SqlParameter("@EnName", enName ?? "")) > 0;
        }

        /// <summary>
        /// 全部分类
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable("1=1", "[OrderId],[Id]");
        }

        /// <summary>
        /// parentId 的子分类
        /// </summary>
        public DataTable GetList(int parentId)
        {
            return dal.GetTable("[ParentId]=@ParentId", "[OrderId],[Id]", new SqlParameter("@ParentId", parentId));
        }

        /// <summary>
        /// 从顶层到 id 的各级分类编号（逗号分开），isSelf 为 false 时不含 id 自己
        /// </summary>
        public string GetParentColId(int id, bool isSelf)
        {
            string path = isSelf ? id.ToString() : "";
            M_ExamClass model = GetModel(id);
            while (model != null && model.ParentId != 0 && model.ParentId != model.Id)
            {
                path = model.ParentId + (path.Length > 0 ? "," + path : "");
                model = GetModel(model.ParentId);
            }
            return path;
        }
    }
}
