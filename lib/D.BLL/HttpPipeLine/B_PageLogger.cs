using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using D.Common;
using D.Conn;

namespace D.HttpPipeLine.BLL
{
    /// <summary>
    /// 页面访问日志（D_PageLogger）：导出为文本、清空
    /// </summary>
    public class B_PageLogger
    {
        /// <summary>
        /// 把日志导出为 /common/excel/文件名.txt（每条一行，各列以 Tab 分开，首行为列名），返回文件名（不含扩展名）
        /// </summary>
        public string CreateText(DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn c in dt.Columns)
                sb.Append(c.ColumnName).Append(c.Ordinal < dt.Columns.Count - 1 ? "\t" : "\r\n");
            foreach (DataRow row in dt.Rows)
                sb.Append(string.Join("\t", row.ItemArray)).Append("\r\n");
            string fileName = Function.GetFileName();
            string folder = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/common/excel/");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, fileName + ".txt"), sb.ToString(), Encoding.UTF8);
            return fileName;
        }

        /// <summary>
        /// 清空日志
        /// </summary>
        public void DelAll()
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [D_PageLogger]");
        }
    }
}
