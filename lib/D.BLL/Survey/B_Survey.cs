using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model.Survey;
using D.SQLDAL;

namespace D.BLL.Survey
{
    /// <summary>
    /// 问卷调查（D_Survey）：答卷存在表 D_Survey_U_英文名，由 common/setsurvey.aspx?Id= 接收
    /// </summary>
    public class B_Survey
    {
        private ITable<M_Survey> dal = new Table<M_Survey>("D_Survey", "Id");

        /// <summary>
        /// 调查表单中字段名的前缀
        /// </summary>
        public string Prefix
        {
            get { return B_FieldStyle.Prefix; }
        }

        public int Add(M_Survey model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Survey model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        /// <summary>
        /// 删除调查和它的答卷表
        /// </summary>
        public bool Delete(int id)
        {
            M_Survey model = dal.GetModel(id);
            if (model != null)
                new B_Model().DeleteTable("D_Survey_U_" + model.EnName);
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有时返回 null
        /// </summary>
        public M_Survey GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 英文名是否已被调查使用
        /// </summary>
        public bool Exists(string enName)
        {
            return dal.Count("[EnName]=@EnName", new SqlParameter("@EnName", enName ?? string.Empty)) > 0;
        }

        /// <summary>
        /// 调查的表单：每个题目的选项（单选 radio、多选 listbox、是否 bit，带“其他”时有输入框），要验证码时有验证码，提交到 common/setsurvey.aspx?Id=
        /// </summary>
        public string CreateHtml(int id)
        {
            M_Survey model = GetModel(id);
            if (model == null)
                return string.Empty;
            string root = Param.ApplicationRootPath;
            StringBuilder sb = new StringBuilder();
            sb.Append("<form method=\"post\" action=\"" + root + "/common/setsurvey.aspx?Id=" + id + "\">\r\n<div class=\"ObriLin_Survey\"><h3>" + HttpUtility.HtmlEncode(model.Name) + "</h3>\r\n");
            B_Survey_ItemTitle bllTitle = new B_Survey_ItemTitle();
            foreach (DataRow item in new B_Survey_Item().GetList(id).Rows)
            {
                string name = Prefix + "Survey_" + item["Id"], type = item["Class"].ToString().ToLower();
                sb.Append("<dl><dt>" + item["Title"] + "</dt><dd>");
                if (type == "bit")
                {
                    string[] text = (item["BitText"] + "|").Split('|');
                    sb.Append("<label><input type=\"radio\" name=\"" + name + "\" value=\"True\" /> " + HttpUtility.HtmlEncode(text[0]) + "</label> ");
                    sb.Append("<label><input type=\"radio\" name=\"" + name + "\" value=\"False\" /> " + HttpUtility.HtmlEncode(text[1]) + "</label>");
                }
                else
                {
                    foreach (DataRow title in bllTitle.GetList((int)item["Id"]).Rows)
                        sb.Append("<label style=\"" + HttpUtility.HtmlAttributeEncode(title["Style"].ToString()) + "\"><input type=\"" + (type == "listbox" ? "checkbox" : "radio") + "\" name=\"" + name + "\" value=\"" + title["Id"] + "\" /> " + title["Title"] + "</label> ");
                    if (item["Other"].ToString() == "1")
                        sb.Append("其他：<input type=\"text\" name=\"" + name + "_other\" />");
                }
                sb.Append("</dd></dl>\r\n");
            }
            if (model.IsValidate)
                sb.Append("<p>验证码：<input type=\"text\" name=\"" + Prefix + "VerCode\" size=\"6\" /> <img src=\"" + root + "/Inc_VerifyCode.aspx\" alt=\"\" onclick=\"this.src='" + root + "/Inc_VerifyCode.aspx?'+Math.random()\" /></p>\r\n");
            sb.Append("<p><input type=\"submit\" value=\"提交\" /></p>\r\n</div>\r\n</form>");
            return sb.ToString();
        }

        /// <summary>
        /// 生成调查页：网站设置的 HtmlFolder 下 survey/英文名.html，内容为调查的表单（CreateHtml）
        /// </summary>
        public void Create(int id)
        {
            M_Survey model = GetModel(id);
            if (model == null)
                throw new Exception("该调查不存在");
            string folder = Path.Combine(Param.SiteRootPath, new B_Site().GetModel().HtmlFolder.Trim('/', '\\'), "survey");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, model.EnName + ".html"), "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\" />\r\n<title>" + HttpUtility.HtmlEncode(model.Name) + "</title>\r\n</head>\r\n<body>\r\n" + CreateHtml(id) + "\r\n</body>\r\n</html>", new UTF8Encoding(false));
        }

        /// <summary>
        /// 调查结果：答卷总数，每个题目各选项（是否题为两种回答）被选的次数和百分比
        /// </summary>
        public string CreateResult(int id)
        {
            M_Survey model = GetModel(id);
            if (model == null)
                return "该调查不存在";
            string table = B_Model.Quote("D_Survey_U_" + model.EnName);
            int total = Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM " + table));
            StringBuilder sb = new StringBuilder("<h3>" + HttpUtility.HtmlEncode(model.Name) + "</h3><p>共 " + total + " 份答卷</p>");
            foreach (DataRow item in new B_Survey_Item().GetList(id).Rows)
            {
                string field = B_Model.Quote("Survey_" + item["Id"] + "_Id"), type = item["Class"].ToString().ToLower();
                sb.Append("<table><tr><th colspan=\"3\">" + item["Title"] + "</th></tr>");
                if (type == "bit")
                {
                    string[] text = (item["BitText"] + "|").Split('|');
                    ResultRow(sb, HttpUtility.HtmlEncode(text[0]), Count(table, field + "=@V", true), total);
                    // 没答的是否题没有文字（Survey_N 为空），不算作“否”
                    ResultRow(sb, HttpUtility.HtmlEncode(text[1]), Count(table, field + "=@V AND " + B_Model.Quote("Survey_" + item["Id"]) + " IS NOT NULL", false), total);
                }
                else
                    foreach (DataRow title in new B_Survey_ItemTitle().GetList((int)item["Id"]).Rows)
                        ResultRow(sb, title["Title"].ToString(), type == "listbox" ? Count(table, field + " LIKE @V", "%|" + title["Id"] + "|%") : Count(table, field + "=@V", title["Id"]), total);
                sb.Append("</table>");
            }
            return sb.ToString();
        }

        private static int Count(string table, string where, object value)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM " + table + " WHERE " + where, new SqlParameter("@V", value)));
        }

        private static void ResultRow(StringBuilder sb, string title, int n, int total)
        {
            sb.Append("<tr><td>" + title + "</td><td>" + n + "</td><td>" + new B_Vote().BaiFenBi(total, n) + "</td></tr>");
        }
    }
}
