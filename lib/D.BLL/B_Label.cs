using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 普通标签（D_Label）
    /// </summary>
    public class B_Label
    {
        private ITable<M_Label> dal = new Table<M_Label>("D_Label", "LabelId");

        /// <summary>
        /// 按标签名（模板中的写法 {D_L_名称}）取标签，没有时返回 null
        /// </summary>
        public M_Label GetModel(string name)
        {
            return dal.GetModel("[Name]=@Name", new SqlParameter("@Name", name));
        }

        /// <summary>
        /// 没有该标签时返回 null
        /// </summary>
        public M_Label GetModel(int labelId)
        {
            return dal.GetModel(labelId);
        }

        /// <summary>
        /// 添加标签，返回新标签的编号
        /// </summary>
        public int Add(M_Label model)
        {
            new B_Create().ClearHashTable();
            return dal.Add(model);
        }

        /// <summary>
        /// 修改标签，添加时间不变
        /// </summary>
        public bool Update(M_Label model)
        {
            M_Label old = dal.GetModel(model.LabelId);
            if (old != null)
                model.AddTime = old.AddTime;
            new B_Create().ClearHashTable();
            return dal.Update(model);
        }

        public bool Delete(int labelId)
        {
            new B_Create().ClearHashTable();
            return dal.Delete(labelId);
        }

        /// <summary>
        /// 使用该名称（如 {D_L_名称}）的标签的编号，没有时为 0
        /// </summary>
        public int Exists(string name)
        {
            M_Label model = GetModel(name);
            return model == null ? 0 : model.LabelId;
        }

        /// <summary>
        /// 全部标签
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[LabelId]");
        }

        /// <summary>
        /// 分类删除后，其中的标签归到顶级（ClassId 为 0）
        /// </summary>
        public void UpdateClassId(int classId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Label] SET [ClassId]=0 WHERE [ClassId]=@ClassId", new SqlParameter("@ClassId", classId));
        }
}
}
