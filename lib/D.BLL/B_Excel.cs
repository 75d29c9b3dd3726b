using System;
using System.Data;
using System.IO;
using System.Web;
using D.Common;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace D.BLL
{
    /// <summary>
    /// Excel 导入导出
    /// </summary>
    public class B_Excel
    {
        /// <summary>
        /// 把一张表导出为 common/excel/文件名.xls（第一行为列名），返回不含扩展名的文件名
        /// </summary>
        public string Export(DataTable table)
        {
            string name = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            string folder = HttpContext.Current.Server.MapPath(Param.ApplicationRootPath + "/common/excel/");
            Directory.CreateDirectory(folder);
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(string.IsNullOrEmpty(table.TableName) ? "Sheet1" : table.TableName);
            IRow head = sheet.CreateRow(0);
            for (int c = 0; c < table.Columns.Count; c++)
                head.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
            for (int r = 0; r < table.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < table.Columns.Count; c++)
                    row.CreateCell(c).SetCellValue(Convert.ToString(table.Rows[r][c]));
            }
            using (FileStream file = File.Create(Path.Combine(folder, name + ".xls")))
                book.Write(file);
            return name;
        }
    }
}
