using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Exam.Model;
using D.SQLDAL;

namespace D.Exam.BLL
{
    /// <summary>
    /// 试卷题型（D_Exam_PaperItem）：一份试卷的各大题和其中的试题
    /// </summary>
    public class B_PaperItem
    {
        private ITable<M_PaperItem> dal = new Table<M_PaperItem>("D_Exam_PaperItem", "Id");

        public int Add(M_PaperItem model)
        {
            return dal.Add(model);
        }

        public bool Update(M_PaperItem model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_PaperItem GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 试卷 itemId 的题型，按 OrderId
        /// </summary>
        public DataTable GetExamPaperItemList(int itemId)
        {
            return dal.GetTable("[ItemId]=@ItemId", "[OrderId],[Id]", new SqlParameter("@ItemId", itemId));
        }

        /// <summary>
        /// 逗号分开的试题编号 strId 对应的试题，按 strId 中的顺序（列 Id、Question、TypeValue、ClassName、Difficult、OrderId）
        /// </summary>
        public DataTable GetThemeList(string strId)
        {
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "SELECT TOP 0 * FROM [D_Exam_Theme]");
            dt.Columns.Add("OrderId", typeof(int));
            int order = 0;
            foreach (string id in (strId ?? "").Split(','))
            {
                int themeId;
                if (!int.TryParse(id.Trim(), out themeId))
                    continue;
                DataTable theme = SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Exam_Theme] WHERE [Id]=@Id", new SqlParameter("@Id", themeId));
                if (theme.Rows.Count == 0)
                    continue;
                DataRow dr = dt.NewRow();
                foreach (DataColumn col in theme.Columns)
                    dr[col.ColumnName] = theme.Rows[0][col];
                dr["OrderId"] = order++;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 题型中的试题数
        /// </summary>
        public int GetThemeNum(int id)
        {
            M_PaperItem item = GetModel(id);
            return item == null ? 0 : GetThemeList(item.HandTheme).Rows.Count;
        }

        /// <summary>
        /// 题型的总分：每题分值乘试题数，填空题按空数（题目中的 {input_n}）计
        /// </summary>
        public decimal GetThemeTotalValue(int id)
        {
            M_PaperItem item = GetModel(id);
            if (item == null)
                return 0;
            decimal total = 0;
            foreach (DataRow row in GetThemeList(item.HandTheme).Rows)
                total += item.ThemeValue * (row["TypeValue"].ToString() == "input" ? System.Math.Max(1, Regex.Matches(Function.HtmlDecode(row["Question"].ToString()), "{input_(.*?)}", RegexOptions.IgnoreCase).Count) : 1);
            return total;
        }
    }
}
