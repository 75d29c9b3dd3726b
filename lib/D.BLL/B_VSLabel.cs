using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// VS free 标签（D_VSLabel）
    /// </summary>
    public class B_VSLabel
    {
        private ITable<M_VSLabel> dal = new Table<M_VSLabel>("D_VSLabel", "Id");

        /// <summary>
        /// 按名称（{D_VS_名称} 中的名称）取标签，没有时返回 null
        /// </summary>
        public M_VSLabel GetModel(string name)
        {
            return dal.GetModel("[Name]=@Name", new SqlParameter("@Name", "{D_VS_" + name + "}"));
        }

        /// <summary>
        /// 没有该标签时返回 null
        /// </summary>
        public M_VSLabel GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public int Add(M_VSLabel model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改标签，添加时间与预编译的 HTML 不变
        /// </summary>
        public bool Update(M_VSLabel model)
        {
            M_VSLabel old = dal.GetModel(model.Id);
            if (old != null)
            {
                model.AddTime = old.AddTime;
                model.GarvanexHtml = old.GarvanexHtml;
            }
            return dal.Update(model);
        }

        /// <summary>
        /// 删除标签及其生成的文件
        /// </summary>
        public bool Delete(int id)
        {
            M_VSLabel model = dal.GetModel(id);
            if (model != null && File.Exists(FilePath(model)))
                File.Delete(FilePath(model));
            return dal.Delete(id);
        }

        /// <summary>
        /// 该名称（{D_VS_名称}）是否已被使用
        /// </summary>
        public bool Exists(string name)
        {
            return dal.Count("[Name]=@Name", new SqlParameter("@Name", name)) > 0;
        }

        /// <summary>
        /// SQL 能否在该数据库（0 为本站，否则为外部数据库编号）上执行；其中的 {D_@_参数} 先换成默认值
        /// </summary>
        public bool ExistsSql(string sql, string type)
        {
            try
            {
                B_LabelParam bllLabelParam = new B_LabelParam();
                sql = Regex.Replace(sql, "{D_@_(.*?)}", m => bllLabelParam.GetParamResult(m.Groups[1].Value), RegexOptions.IgnoreCase);
                new B_Outdatabase().ExecuteTable(sql, int.Parse(type));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 标签生成的文件：网站模板目录下 vslabel/名称.html
        /// </summary>
        private static string FilePath(M_VSLabel model)
        {
            string name = model.Name.Replace("{D_VS_", "").Replace("}", "");
            return Path.Combine(Param.SiteRootPath, new B_Site().GetModel().TemplateFolder.Trim('/'), "vslabel", name + ".html");
        }

        /// <summary>
        /// 把标签的输出写到文件（模板目录下 vslabel/名称.html），返回文件路径
        /// </summary>
        public string CreateFile(int id)
        {
            M_VSLabel model = dal.GetModel(id);
            if (model == null)
                return string.Empty;
            string path = FilePath(model);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, GetHtml(model, false), new UTF8Encoding(false));
            return path;
        }

        /// <summary>
        /// 预编译：把标签此刻的输出存入 GarvanexHtml，模板中的 {D_VS_名称} 之后直接用它（IsGarvanex 的标签）
        /// </summary>
        public void UpdateGarvanexHtml(int id)
        {
            M_VSLabel model = dal.GetModel(id);
            if (model == null)
                return;
            model.GarvanexHtml = GetHtml(model, false);
            dal.Update(model);
        }

        /// <summary>
        /// 标签的输出：预编译过的（IsGarvanex）用 GarvanexHtml
        /// </summary>
        public string GetHtml(M_VSLabel model)
        {
            return GetHtml(model, true);
        }

        /// <summary>
        /// 标签的输出：LinkType 1 为 Content；2 为数据源的数据，按 Control 输出（repeater/datalist：HeaderHtml 加每行的 ItemHtml，
        /// 其中 &lt;%# Eval("字段") %&gt; 与 {D_F_字段} 为该行的值，分页时每页 PageSize 行；dropdownlist、radiobuttonlist：
        /// TextField/ValueField 的选项）
        /// </summary>
        private string GetHtml(M_VSLabel model, bool useGarvanex)
        {
            if (useGarvanex && model.IsGarvanex && model.GarvanexHtml.Length > 0)
                return model.GarvanexHtml;
            if (model.LinkType != 2)
                return model.Content;
            DataTable dt = new B_DataSource().GetData(model.DataSourceId);
            string controlId = model.IsDefault || model.ControlId.Length == 0 ? "vs" + model.Id : model.ControlId;
            StringBuilder sb = new StringBuilder();
            switch (model.Control.ToLower())
            {
                case "dropdownlist":
                    sb.Append("<select id=\"" + controlId + "\" name=\"" + controlId + "\">");
                    foreach (DataRow row in dt.Rows)
                        sb.Append("<option value=\"" + HttpUtility.HtmlAttributeEncode(Field(row, model.ValueField)) + "\">" + HttpUtility.HtmlEncode(Field(row, model.TextField)) + "</option>");
                    return sb.Append("</select>").ToString();
                case "radiobuttonlist":
                    for (int i = 0; i < dt.Rows.Count; i++)
                        sb.Append("<input type=\"radio\" id=\"" + controlId + "_" + i + "\" name=\"" + controlId + "\" value=\"" + HttpUtility.HtmlAttributeEncode(Field(dt.Rows[i], model.ValueField)) + "\" /><label for=\"" + controlId + "_" + i + "\">" + HttpUtility.HtmlEncode(Field(dt.Rows[i], model.TextField)) + "</label>");
                    return sb.ToString();
            }
            int start = 0, count = dt.Rows.Count;
            if (model.IsPage && model.PageSize > 0)
            {
                int p;
                if (HttpContext.Current == null || !int.TryParse(HttpContext.Current.Request.QueryString["p"], out p) || p < 1) p = 1;
                start = Math.Min((p - 1) * model.PageSize, dt.Rows.Count);
                count = Math.Min(model.PageSize, dt.Rows.Count - start);
            }
            sb.Append(model.HeaderHtml);
            for (int i = start; i < start + count; i++)
            {
                DataRow row = dt.Rows[i];
                string item = Regex.Replace(model.ItemHtml, "<%#\\s*Eval\\(\"(\\w+)\"(?:\\s*,\\s*\"(.*?)\")?\\)\\s*%>", m => m.Groups[2].Success ? string.Format(m.Groups[2].Value, row.Table.Columns.Contains(m.Groups[1].Value) ? row[m.Groups[1].Value] : "") : Field(row, m.Groups[1].Value));
                sb.Append(Regex.Replace(item, "{D_F_(\\w+)}", m => row.Table.Columns.Contains(m.Groups[1].Value) ? Field(row, m.Groups[1].Value) : m.Value));
            }
            return sb.ToString();
        }

        private static string Field(DataRow row, string name)
        {
            return row.Table.Columns.Contains(name) ? row[name].ToString() : string.Empty;
        }
    }
}
