using System.Data;
using System.Data.SqlClient;
using D.Conn;

namespace D.BLL
{
    /// <summary>
    /// 试卷分类（D_ExamClass）：标签页面只用到分类树，其余成员由考试模块补上
    /// </summary>
    public class B_ExamClass
    {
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
            foreach (DataRow row in SqlHelper.ExecuteTable(CommandType.Text, "SELECT [Id],[CnName] FROM [D_ExamClass] WHERE [ParentId]=@ParentId ORDER BY [OrderId],[Id]", new SqlParameter("@ParentId", parentId)).Rows)
            {
                tree.Rows.Add(row["Id"], prefix + row["CnName"]);
                if ((int)row["Id"] != parentId)
                    AddTree(tree, (int)row["Id"], prefix + "│ ");
            }
        }
    }
}
