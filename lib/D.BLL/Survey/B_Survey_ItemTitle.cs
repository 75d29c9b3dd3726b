using System.Data;
using System.Data.SqlClient;
using System.Text;
using D.Conn;
using D.IDAL;
using D.Model.Survey;
using D.SQLDAL;

namespace D.BLL.Survey
{
    /// <summary>
    /// 调查题目的选项（D_Survey_ItemTitle）
    /// </summary>
    public class B_Survey_ItemTitle
    {
        private ITable<M_Survey_ItemTitle> dal = new Table<M_Survey_ItemTitle>("D_Survey_ItemTitle", "Id");

        public int Add(M_Survey_ItemTitle model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Survey_ItemTitle model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有时返回 null
        /// </summary>
        public M_Survey_ItemTitle GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 一个题目的选项，按 OrderId
        /// </summary>
        public DataTable GetList(int itemId)
        {
            return dal.GetTable("[ItemId]=@ItemId", "[OrderId],[Id]", new SqlParameter("@ItemId", itemId));
        }

        /// <summary>
        /// 题目的选项写成录入页的编辑串：每项“编号☂标题☂样式☂排序☂1”，项间以 ☀ 分开
        /// </summary>
        public string GetContent(int itemId)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in GetList(itemId).Rows)
                sb.Append(sb.Length > 0 ? "☀" : "").Append(row["Id"] + "☂" + row["Title"] + "☂" + row["Style"] + "☂" + row["OrderId"] + "☂1");
            return sb.ToString();
        }

        /// <summary>
        /// 删除题目的全部选项
        /// </summary>
        public int DeleteItem(int itemId)
        {
            return dal.Delete("[ItemId]=@ItemId", new SqlParameter("@ItemId", itemId));
        }

        /// <summary>
        /// 删除调查的全部选项
        /// </summary>
        public int DeleteSurvey(int surveyId)
        {
            return dal.Delete("[SurveyId]=@SurveyId", new SqlParameter("@SurveyId", surveyId));
        }
    }
}
