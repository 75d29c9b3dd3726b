using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using D.BLL;
using D.Common;
using D.Model;

namespace D.Garvanex
{
    /// <summary>
    /// 生成模型搜索的查询结果页：页面写到网站的 FilePath + FileName，代码写到 Garvanex/aspx/search/Search_编号.aspx.cs
    /// （搜索设了自定义 Aspx.cs 时用 D_Aspxcs 中 TypeId 3 的代码）。结果页按提交的字段值（与字段同名的参数）查询模型表，
    /// 用表头代码 HeaderHtml 和循环行代码 ItemHtml（{D_F_字段名}）显示，Layout 为 DataList 时按 Column 列排。
    /// 结果页只输出搜索表单和结果（不套显示模板 Template）
    /// </summary>
    public class CreateSearch
    {
        /// <summary>
        /// 每页条数
        /// </summary>
        private const int PageSize = 20;

        public void Start(int searchId)
        {
            M_Search search = new B_Search().GetModel(searchId);
            if (search.Id == 0)
                return;
            // 每次生成用新的类名：已编译过的旧页面的程序集仍被引用，同名的类会冲突（CS0433）
            string className = "Garvanex_aspx_search_Search_" + search.Id + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string codeFolder = Path.Combine(Param.SiteRootPath, "Garvanex", "aspx", "search");
            string pageFile = Path.GetFullPath(Path.Combine(Param.SiteRootPath, (search.FilePath + search.FileName).TrimStart('/', '\\')));
            if (!pageFile.StartsWith(Path.GetFullPath(Param.SiteRootPath), StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("生成路径不在网站目录中");
            Directory.CreateDirectory(codeFolder);
            Directory.CreateDirectory(Path.GetDirectoryName(pageFile));
            string codeFile = Path.Combine(codeFolder, "Search_" + search.Id + ".aspx.cs");
            M_Aspxcs custom = search.Aspxcs == 1 ? new B_Aspxcs().GetModel(3, search.Id) : null;
            string code = custom != null && custom.Code.Trim().Length > 0 ? custom.Code : Code(className, search);
            Match own = Regex.Match(code, @"class\s+(\w+)");
            if (own.Success)
                className = own.Groups[1].Value;
            File.WriteAllText(codeFile, code, new UTF8Encoding(true));
            string src = MakeRelative(Path.GetDirectoryName(pageFile), codeFile);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<%@ Page Language=\"C#\" AutoEventWireup=\"true\" Src=\"" + src + "\" Inherits=\"" + className + "\" %>");
            sb.AppendLine("<!DOCTYPE html>");
            sb.AppendLine("<html>");
            sb.AppendLine("<head>");
            sb.AppendLine("<meta charset=\"utf-8\" />");
            sb.AppendLine("<title>" + search.Name + "</title>");
            if (search.CssName.Length > 0)
                sb.AppendLine("<link href=\"" + search.CssName + "\" rel=\"stylesheet\" type=\"text/css\" />");
            sb.AppendLine("</head>");
            sb.AppendLine("<body>");
            sb.AppendLine(new B_Search().GetSearchHtml(search.Id));
            sb.AppendLine("<asp:Literal ID=\"LitResult\" runat=\"server\" />");
            sb.AppendLine("<asp:Literal ID=\"LitPager\" runat=\"server\" />");
            sb.AppendLine("</body>");
            sb.AppendLine("</html>");
            File.WriteAllText(pageFile, sb.ToString(), new UTF8Encoding(true));
        }

        private static string MakeRelative(string fromFolder, string file)
        {
            Uri from = new Uri(fromFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            return Uri.UnescapeDataString(from.MakeRelativeUri(new Uri(file)).ToString());
        }

        private static string Str(string s)
        {
            return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }

        private string Code(string className, M_Search search)
        {
            StringBuilder fields = new StringBuilder();
            foreach (DataRow row in new B_Field().GetList(search.TableName).Rows)
                fields.Append("new[] { " + Str(row["Name"].ToString()) + ", " + Str(row["DataType"].ToString().ToLower()) + " }, ");
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("using System;");
            sb.AppendLine("using System.Collections.Generic;");
            sb.AppendLine("using System.Data;");
            sb.AppendLine("using System.Data.SqlClient;");
            sb.AppendLine("using System.Text;");
            sb.AppendLine("using System.Text.RegularExpressions;");
            sb.AppendLine("using System.Web;");
            sb.AppendLine("public class " + className + " : System.Web.UI.Page");
            sb.AppendLine("{");
            sb.AppendLine("\tprotected System.Web.UI.WebControls.Literal LitResult;");
            sb.AppendLine("\tprotected System.Web.UI.WebControls.Literal LitPager;");
            sb.AppendLine("\tprivate const string TableName = " + Str(search.TableName) + ";");
            sb.AppendLine("\tprivate const int PageSize = " + PageSize + ";");
            sb.AppendLine("\t// 可搜索的字段：名称、数据类型");
            sb.AppendLine("\tprivate static readonly string[][] Fields = { " + fields + "};");
            sb.AppendLine();
            sb.AppendLine("\tprotected void Page_Load(object sender, EventArgs e)");
            sb.AppendLine("\t{");
            sb.AppendLine("\t\tStringBuilder where = new StringBuilder(\"1=1\");");
            sb.AppendLine("\t\tList<SqlParameter> parms = new List<SqlParameter>();");
            sb.AppendLine("\t\tStringBuilder query = new StringBuilder();");
            sb.AppendLine("\t\tforeach (string[] f in Fields)");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\tstring v = Request[f[0]];");
            sb.AppendLine("\t\t\tif (string.IsNullOrEmpty(v)) continue;");
            sb.AppendLine("\t\t\tquery.Append(\"&\" + f[0] + \"=\" + HttpUtility.UrlEncode(v));");
            sb.AppendLine("\t\t\tstring p = \"@P\" + parms.Count;");
            sb.AppendLine("\t\t\tif (f[1] == \"nvarchar\" || f[1] == \"ntext\")");
            sb.AppendLine("\t\t\t{");
            sb.AppendLine("\t\t\t\twhere.Append(\" AND [\" + f[0] + \"] LIKE \" + p);");
            sb.AppendLine("\t\t\t\tparms.Add(new SqlParameter(p, \"%\" + HttpUtility.HtmlEncode(v) + \"%\"));");
            sb.AppendLine("\t\t\t}");
            sb.AppendLine("\t\t\telse");
            sb.AppendLine("\t\t\t{");
            sb.AppendLine("\t\t\t\twhere.Append(\" AND [\" + f[0] + \"]=\" + p);");
            sb.AppendLine("\t\t\t\tparms.Add(new SqlParameter(p, v));");
            sb.AppendLine("\t\t\t}");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tint page;");
            sb.AppendLine("\t\tif (!int.TryParse(Request[\"p\"], out page) || page < 1) page = 1;");
            sb.AppendLine("\t\tint count;");
            sb.AppendLine("\t\tDataTable dt;");
            sb.AppendLine("\t\ttry");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\tcount = Convert.ToInt32(D.Conn.SqlHelper.ExecuteScalar(CommandType.Text, \"SELECT COUNT(*) FROM [\" + TableName + \"] WHERE \" + where, Copy(parms)));");
            sb.AppendLine("\t\t\tdt = D.Conn.SqlHelper.ExecuteTable(CommandType.Text, \"SELECT * FROM [\" + TableName + \"] WHERE \" + where + \" ORDER BY [Id] DESC OFFSET \" + (page - 1) * PageSize + \" ROWS FETCH NEXT \" + PageSize + \" ROWS ONLY\", Copy(parms));");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tcatch (SqlException)");
            sb.AppendLine("\t\t{");
            sb.AppendLine("\t\t\t// 提交的值转换不成字段的类型时没有结果");
            sb.AppendLine("\t\t\tcount = 0;");
            sb.AppendLine("\t\t\tdt = new DataTable();");
            sb.AppendLine("\t\t}");
            sb.AppendLine("\t\tStringBuilder html = new StringBuilder();");
            if (search.Layout == "DataList")
            {
                int columns = Math.Max(1, search.Column);
                sb.AppendLine("\t\thtml.Append(\"<table>\");");
                sb.AppendLine("\t\thtml.Append(\"<tr class=\\\"\" + " + Str(search.HeaderStyle) + " + \"\\\"><td colspan=\\\"" + columns + "\\\">\" + " + Str(search.HeaderHtml) + " + \"</td></tr>\");");
                sb.AppendLine("\t\tfor (int i = 0; i < dt.Rows.Count; i++)");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tif (i % " + columns + " == 0) html.Append(\"<tr>\");");
                sb.AppendLine("\t\t\thtml.Append(\"<td class=\\\"\" + " + Str(search.ItemStyle) + " + \"\\\">\" + Item(dt.Rows[i]) + \"</td>\");");
                sb.AppendLine("\t\t\tif (i % " + columns + " == " + (columns - 1) + " || i == dt.Rows.Count - 1) html.Append(\"</tr>\");");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t\thtml.Append(\"</table>\");");
            }
            else
            {
                sb.AppendLine("\t\thtml.Append(" + Str(search.HeaderHtml) + ");");
                sb.AppendLine("\t\tforeach (DataRow row in dt.Rows)");
                sb.AppendLine("\t\t\thtml.Append(Item(row));");
            }
            sb.AppendLine("\t\tLitResult.Text = html.ToString();");
            sb.AppendLine("\t\tint pages = Math.Max(1, (count + PageSize - 1) / PageSize);");
            sb.AppendLine("\t\tStringBuilder pager = new StringBuilder(\"<div class=\\\"pager\\\">共 \" + count + \" 条 第 \" + page + \"/\" + pages + \" 页\");");
            sb.AppendLine("\t\tif (page > 1) pager.Append(\" <a href=\\\"?p=\" + (page - 1) + HttpUtility.HtmlAttributeEncode(query.ToString()) + \"\\\">上一页</a>\");");
            sb.AppendLine("\t\tif (page < pages) pager.Append(\" <a href=\\\"?p=\" + (page + 1) + HttpUtility.HtmlAttributeEncode(query.ToString()) + \"\\\">下一页</a>\");");
            sb.AppendLine("\t\tLitPager.Text = pager.Append(\"</div>\").ToString();");
            sb.AppendLine("\t}");
            sb.AppendLine();
            sb.AppendLine("\tprivate static SqlParameter[] Copy(List<SqlParameter> parms)");
            sb.AppendLine("\t{");
            sb.AppendLine("\t\treturn parms.ConvertAll(p => new SqlParameter(p.ParameterName, p.Value)).ToArray();");
            sb.AppendLine("\t}");
            sb.AppendLine();
            sb.AppendLine("\t// 循环行代码：{D_F_字段名} 换成该行的值");
            sb.AppendLine("\tprivate static string Item(DataRow row)");
            sb.AppendLine("\t{");
            sb.AppendLine("\t\treturn Regex.Replace(" + Str(search.ItemHtml) + ", @\"\\{D_F_(\\w+)\\}\", m => row.Table.Columns.Contains(m.Groups[1].Value) ? row[m.Groups[1].Value].ToString() : m.Value, RegexOptions.IgnoreCase);");
            sb.AppendLine("\t}");
            sb.AppendLine("}");
            return sb.ToString();
        }
    }
}
