using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 样式（D_Style）
    /// </summary>
    public class B_Style
    {
        private ITable<M_Style> dal = new Table<M_Style>("D_Style", "StyleId");

        /// <summary>
        /// 没有该样式时返回空模型
        /// </summary>
        public M_Style GetModel(int styleId)
        {
            return dal.GetModel(styleId) ?? new M_Style();
        }

        /// <summary>
        /// 添加样式，返回新样式的编号
        /// </summary>
        public int Add(M_Style model)
        {
            new B_Create().ClearHashTable();
            return dal.Add(model);
        }

        /// <summary>
        /// 修改样式，添加时间不变
        /// </summary>
        public bool Update(M_Style model)
        {
            M_Style old = dal.GetModel(model.StyleId);
            if (old != null)
                model.AddTime = old.AddTime;
            new B_Create().ClearHashTable();
            return dal.Update(model);
        }

        /// <summary>
        /// 按名称取样式的行，没有时返回 null
        /// </summary>
        public DataRow GetDataRow(string name)
        {
            DataTable dt = dal.GetTable("[Name]=@Name", null, new SqlParameter("@Name", name));
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        /// <summary>
        /// 某张表（如 D_Special）用的样式
        /// </summary>
        public DataTable GetModelStyle(string tableName)
        {
            return dal.GetTable("[TableName]=@TableName", "[StyleId]", new SqlParameter("@TableName", tableName));
        }
        /// <summary>
        /// 新模型的默认列表样式：表 tableName 还没有样式时加一条（标签的样式菜单列出它）
        /// </summary>
        public void SetRightMenuJs(string tableName)
        {
            if (GetModelStyle(tableName).Rows.Count > 0)
                return;
            Add(new M_Style { Name = tableName + "_默认列表", TableName = tableName, UseType = 1, Html = "<li><a href=\"{D_F_InfoUrl}\">{D_F_Id}</a></li>", AddTime = System.DateTime.Now, UpdateTime = System.DateTime.Now });
        }

        public bool Delete(int styleId)
        {
            new B_Create().ClearHashTable();
            return dal.Delete(styleId);
        }

        /// <summary>
        /// 全部样式
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[StyleId]");
        }

        /// <summary>
        /// 公共样式（UseType 为 -2，不属于某个模型，各种标签都可用）
        /// </summary>
        public DataTable GetCommonageStyle()
        {
            return dal.GetTable("[UseType]=-2", "[StyleId]");
        }

        /// <summary>
        /// 分类删除后，其中的样式归到顶级（ClassId 为 0）
        /// </summary>
        public void UpdateClassId(int classId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Style] SET [ClassId]=0 WHERE [ClassId]=@ClassId", new SqlParameter("@ClassId", classId));
        }
    }
}
