using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using D.Common;
using D.Conn;
using D.Exam.Model;

namespace D.Exam.BLL
{
    /// <summary>
    /// 试卷的 HTML 表单（放进模板等页面中，提交到 common/examform.aspx 评分）
    /// </summary>
    public class B_ThemeStyle
    {
        /// <summary>
        /// 试卷 itemId 各题型的试题做成的表单：答题框名为 B_Garvanex.Prefix + 题型编号 + "_" + 试题编号（填空再加 "_" + 空的编号）
        /// </summary>
        public string GetHtmlList(int itemId)
        {
            B_PaperItem bllPaperItem = new B_PaperItem();
            B_Theme bllTheme = new B_Theme();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<form method=\"post\" action=\"" + Param.ApplicationRootPath + "/common/examform.aspx?ItemId=" + itemId + "\">");
            foreach (DataRow item in bllPaperItem.GetExamPaperItemList(itemId).Rows)
            {
                sb.AppendLine("<h3>" + HttpUtility.HtmlEncode(item["Title"].ToString()) + "</h3>");
                foreach (DataRow row in bllPaperItem.GetThemeList(item["HandTheme"].ToString()).Rows)
                {
                    M_Theme t = bllTheme.GetModel((int)row["Id"]);
                    string name = B_Garvanex.Prefix + item["Id"] + "_" + t.Id;
                    string question = Function.HtmlDecode(t.Question);
                    if (t.TypeValue == "input")
                    {
                        sb.AppendLine("<p>" + Regex.Replace(question, "{input_(.*?)}", "<input type=\"text\" name=\"" + name + "_$1\" />", RegexOptions.IgnoreCase) + "</p>");
                        continue;
                    }
                    sb.AppendLine("<p>" + question + "</p>");
                    if (t.TypeValue == "select")
                    {
                        string[] letters = new D.BLL.B_Common().GetOption(t.SelectLetter);
                        string[] options = t.Content.Split('☂');
                        for (int i = 0; i < options.Length; i++)
                            sb.AppendLine("<label><input type=\"" + (t.SelectType == 1 ? "radio" : "checkbox") + "\" name=\"" + name + "\" value=\"" + letters[i] + "\" />" + letters[i] + ". " + HttpUtility.HtmlEncode(options[i]) + "</label>");
                    }
                    else if (t.TypeValue == "bool")
                        sb.AppendLine("<label><input type=\"radio\" name=\"" + name + "\" value=\"1\" />正确</label><label><input type=\"radio\" name=\"" + name + "\" value=\"0\" />错误</label>");
                    else
                        sb.AppendLine("<textarea name=\"" + name + "\" rows=\"" + System.Math.Max(t.ShowRows, 3) + "\"></textarea>");
                }
            }
            sb.AppendLine("<input type=\"submit\" value=\"交卷\" />\r\n</form>");
            return sb.ToString();
        }
    }
}
