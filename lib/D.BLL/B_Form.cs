using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 自定义表单（D_Form）
    /// </summary>
    public class B_Form
    {
        private ITable<M_Form> dal = new Table<M_Form>("D_Form", "FormId");

        /// <summary>
        /// 全部表单（表单名称另有列 Name，内容页、搜索等页面按它取）
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT *,[FormName] AS [Name] FROM [D_Form] ORDER BY [FormId] ASC");
        }

        /// <summary>
        /// 按表名取表单，没有时返回空模型
        /// </summary>
        public M_Form GetModel(string tableName)
        {
            return dal.GetModel("[TableName]=@TableName", new SqlParameter("@TableName", tableName ?? "")) ?? new M_Form();
        }

        private static void UpdateColumn(string column, string html, int formId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_Form] SET [" + column + "]=@Html WHERE [FormId]=@FormId", new SqlParameter("@Html", html ?? ""), new SqlParameter("@FormId", formId));
        }

        public void UpdateAdminHtml(string html, int formId)
        {
            UpdateColumn("AdminHtml", html, formId);
        }

        public void UpdateUserHtml(string html, int formId)
        {
            UpdateColumn("UserHtml", html, formId);
        }

        public void UpdateHtmlHtml(string html, int formId)
        {
            UpdateColumn("HtmlHtml", html, formId);
        }

        /// <summary>
        /// 添加表单，并建出它的表（只有编号 Id，字段另加）
        /// </summary>
        public int Add(M_Form model)
        {
            B_Model bllModel = new B_Model();
            if (!bllModel.Exists(model.TableName))
                bllModel.CreateTable(model.TableName);
            return dal.Add(model);
        }

        public bool Update(M_Form model)
        {
            return dal.Update(model);
        }

        public bool Delete(int formId)
        {
            return dal.Delete(formId);
        }

        /// <summary>
        /// 按编号取表单，没有时返回 null（信息列表、提交页据此提示表单不存在）
        /// </summary>
        public M_Form GetModel(int formId)
        {
            return dal.GetModel(formId);
        }

        /// <summary>
        /// 表单信息列表可按其搜索的字段（IsListSearch，列 Alias、Name），排在最前的是编号 Id
        /// </summary>
        public DataTable GetListSearch(int formId)
        {
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "SELECT [Alias],[Name] FROM [D_Field] WHERE [TableName]=@TableName AND [IsListSearch]=1 ORDER BY [OrderId] ASC,[FieldId] ASC", new SqlParameter("@TableName", GetModel(formId).TableName));
            DataRow id = dt.NewRow();
            id["Alias"] = "编号";
            id["Name"] = "Id";
            dt.Rows.InsertAt(id, 0);
            return dt;
        }

        /// <summary>
        /// 表单的前台调用代码：按前台界面代码（HtmlHtml，为空时每个字段一行）把 {D_F_字段名} 换成输入框，提交到 common/SetInfoForm.aspx
        /// </summary>
        public string GetFormHtml(int formId)
        {
            M_Form form = GetModel(formId);
            if (form == null)
                return string.Empty;
            DataTable fields = new B_Field().GetList(form.TableName);
            string html = form.HtmlHtml ?? "";
            if (html.Trim().Length == 0)
            {
                foreach (DataRow field in fields.Rows)
                    html += "<tr><td class=\"bqleft\">" + field["Alias"] + "：</td><td class=\"bqright\">{D_F_" + field["Name"] + "}</td></tr>\r\n";
            }
            foreach (DataRow field in fields.Rows)
                html = Regex.Replace(html, Regex.Escape("{D_F_" + field["Name"] + "}"), FieldInput(field).Replace("$", "$$"), RegexOptions.IgnoreCase);
            string root = Param.ApplicationRootPath;
            StringBuilder sb = new StringBuilder();
            sb.Append("<form id=\"" + B_FieldStyle.Prefix + "Form_" + formId + "\" method=\"post\" enctype=\"multipart/form-data\" action=\"" + root + "/common/SetInfoForm.aspx?FormId=" + formId + "\">\r\n");
            if ((form.FormDesc ?? "").Length > 0)
                sb.Append("<div>" + form.FormDesc + "</div>\r\n");
            sb.Append("<input type=\"hidden\" name=\"FilePicPath\" value=\"" + form.UploadPath + "|" + form.UploadSize + "\" />\r\n");
            sb.Append("<table>\r\n" + html.Trim() + "\r\n");
            if (form.IsValidate)
                sb.Append("<tr><td class=\"bqleft\">验证码：</td><td class=\"bqright\"><input type=\"text\" name=\"" + B_FieldStyle.Prefix + "VerCode\" size=\"6\" /> <img src=\"" + root + "/Inc_VerifyCode.aspx\" alt=\"验证码\" /></td></tr>\r\n");
            sb.Append("</table>\r\n<input type=\"submit\" value=\"提交\" />\r\n</form>");
            return sb.ToString();
        }

        /// <summary>
        /// 字段在前台表单中的输入框（名称为 前缀+字段名，SetInfoForm 按它读）
        /// </summary>
        private static string FieldInput(DataRow field)
        {
            string name = B_FieldStyle.Prefix + field["Name"], content = field["Content"].ToString();
            switch (field["FieldData"].ToString().ToLower())
            {
                case "multiple":
                    return "<textarea name=\"" + name + "\" rows=\"6\" cols=\"60\"></textarea>";
                case "bit":
                    return "<input type=\"checkbox\" name=\"" + name + "\" value=\"True\" />";
                case "pic":
                case "file":
                    return "<input type=\"file\" name=\"" + name + "\" />";
                case "radio":
                    {
                        string source = content.Split(',')[0];
                        int parent;
                        int.TryParse(source.Substring(source.IndexOf('=') + 1), out parent);
                        bool column = new B_Common().GetSplitInfo("Class", 0, content) == "1";
                        StringBuilder sb = new StringBuilder("<select name=\"" + name + "\">");
                        foreach (DataRow r in (column ? new B_Column().GetList(parent, false) : new B_Dictionary().GetList(parent)).Rows)
                        {
                            string text = r[column ? "CnName" : "Text"].ToString();
                            sb.Append("<option value=\"" + r[column ? "ColId" : "Id"] + "☂" + text + "\">" + text + "</option>");
                        }
                        return sb.Append("</select>").ToString();
                    }
                default:
                    return "<input type=\"text\" name=\"" + name + "\" />";
            }
        }
    }
}
