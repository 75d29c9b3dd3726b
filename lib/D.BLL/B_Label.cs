using System.Data.SqlClient;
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
    }
}
