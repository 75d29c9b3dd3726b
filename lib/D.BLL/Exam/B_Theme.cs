using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.IDAL;
using D.Exam.Model;
using D.SQLDAL;

namespace D.Exam.BLL
{
    /// <summary>
    /// 试题（D_Exam_Theme）
    /// </summary>
    public class B_Theme
    {
        private ITable<M_Theme> dal = new Table<M_Theme>("D_Exam_Theme", "Id");

        public int Add(M_Theme model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Theme model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Theme GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 同样题目（已 HtmlEncode）的试题是否已有
        /// </summary>
        public bool Exists(string question)
        {
            return dal.Count("[Question]=@Question", new SqlParameter("@Question", question ?? "")) > 0;
        }

        /// <summary>
        /// 设置审核状态（1 已审核，0 未审核）
        /// </summary>
        public void Status(int id, int status)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Exam_Theme] SET [Status]=@Status WHERE [Id]=@Id", new SqlParameter("@Status", status), new SqlParameter("@Id", id));
        }
    }
}
