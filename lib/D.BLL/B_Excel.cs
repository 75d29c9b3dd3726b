using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace D.BLL
{
    /// <summary>
    /// Excel 导入（D_Excel）与导出：模板为上传目录 excel 文件夹下的 .xls/.xlsx（导入页的上传对话框 FilePicPath 为 excel|0），
    /// 工作表第一行为列名（"别名$字段名"，别名与字段名相同时只写字段名），其下每行为一条信息
    /// </summary>
    public class B_Excel
    {
        private ITable<M_Excel> dal = new Table<M_Excel>("D_Excel", "Id");

        public int Add(M_Excel model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Excel model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Excel GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 全部 Excel 导入
        /// </summary>
        public DataTable GetList()
        {
            return dal.GetTable(null, "[Id] DESC");
        }

        /// <summary>
        /// 该模型表是否已有 Excel 导入
        /// </summary>
        public bool Exists(string tableName)
        {
            return dal.Count("[TableName]=@TableName", new SqlParameter("@TableName", tableName)) > 0;
        }

        /// <summary>
        /// 模板工作表的列：FieldAlias、FieldName、DataType（按第二行的单元格：System.DateTime、System.Double 或 System.String）；
        /// 模板或工作表不存在时返回 null
        /// </summary>
        public DataTable GetExcelField(string template, string sheetName)
        {
            ISheet sheet = GetSheet(template, sheetName);
            if (sheet == null || sheet.GetRow(0) == null)
                return null;
            DataTable dt = new DataTable();
            dt.Columns.Add("FieldAlias", typeof(string));
            dt.Columns.Add("FieldName", typeof(string));
            dt.Columns.Add("DataType", typeof(string));
            IRow head = sheet.GetRow(0);
            IRow first = sheet.GetRow(1);
            for (int i = 0; i < head.LastCellNum; i++)
            {
                string title = head.GetCell(i) == null ? "" : head.GetCell(i).ToString().Trim();
                if (title.Length == 0)
                    continue;
                string[] names = title.Split('$');
                ICell cell = first == null ? null : first.GetCell(i);
                string type = "System.String";
                if (cell != null && cell.CellType == CellType.Numeric)
                    type = DateUtil.IsCellDateFormatted(cell) ? "System.DateTime" : "System.Double";
                dt.Rows.Add(names[0], names[names.Length - 1], type);
            }
            return dt;
        }

        /// <summary>
        /// 模板工作表的全部数据：列名为第一行的列名，每行一条；日期单元格为日期文字
        /// </summary>
        public DataTable GetAll(string template, string sheetName)
        {
            ISheet sheet = GetSheet(template, sheetName);
            DataTable dt = new DataTable();
            IRow head = sheet.GetRow(0);
            for (int i = 0; i < head.LastCellNum; i++)
                dt.Columns.Add(head.GetCell(i) == null ? "Column" + i : head.GetCell(i).ToString().Trim(), typeof(string));
            for (int r = 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                DataRow dr = dt.NewRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    ICell cell = row.GetCell(i);
                    if (cell == null)
                        dr[i] = "";
                    else if (cell.CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(cell))
                        dr[i] = ((DateTime)cell.DateCellValue).ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        dr[i] = cell.ToString();
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        private ISheet GetSheet(string template, string sheetName)
        {
            string file = Path.Combine(B_UpLoadPic.UploadRoot(new B_Site().GetModel()), "excel", template.TrimStart('/'));
            if (!File.Exists(file))
                return null;
            using (FileStream stream = File.OpenRead(file))
                return WorkbookFactory.Create(stream).GetSheet(sheetName);
        }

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

        /// <summary>
        /// 导出用的表：信息表 dt 中模型 tableName 设为导出（IsExcel）的字段，没有设的时为全部字段，列名为字段的别名
        /// </summary>
        public DataTable ExcelTable(DataTable dt, string tableName)
        {
            DataTable fields = new B_Field().GetList(tableName);
            DataView dv = new DataView(fields);
            dv.RowFilter = "IsExcel=true";
            DataTable use = dv.Count > 0 ? dv.ToTable() : fields;
            DataTable table = new DataTable(tableName);
            foreach (DataRow field in use.Rows)
                if (dt.Columns.Contains(field["Name"].ToString()) && !table.Columns.Contains(field["Alias"].ToString()))
                    table.Columns.Add(field["Alias"].ToString(), typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                DataRow r = table.NewRow();
                foreach (DataRow field in use.Rows)
                    if (dt.Columns.Contains(field["Name"].ToString()))
                        r[field["Alias"].ToString()] = Convert.ToString(row[field["Name"].ToString()]);
                table.Rows.Add(r);
            }
            return table;
        }

        /// <summary>
        /// 导出会员用的表：dt 中每个会员（列 UserId）的用户名、昵称、电子邮件、积分、注册时间，加上会员模型表 tableName 中导出的字段（同 ExcelTable）
        /// </summary>
        public DataTable UserExcelTable(DataTable dt, string tableName)
        {
            B_User bllUser = new B_User();
            DataTable all = new DataTable();
            foreach (DataRow row in dt.Rows)
            {
                DataRow info = bllUser.GetUserAllInfo(Convert.ToInt32(row["UserId"]));
                if (info != null)
                    all.Merge(info.Table, false, MissingSchemaAction.Add);
            }
            DataTable table = ExcelTable(all, tableName);
            string[,] user = { { "UserName", "用户名" }, { "NickName", "昵称" }, { "Email", "电子邮件" }, { "Integral", "积分" }, { "RegTime", "注册时间" } };
            for (int c = user.GetLength(0) - 1; c >= 0; c--)
            {
                if (table.Columns.Contains(user[c, 1]))
                    continue;
                table.Columns.Add(user[c, 1], typeof(string)).SetOrdinal(0);
                for (int r = 0; r < all.Rows.Count; r++)
                    table.Rows[r][0] = Convert.ToString(all.Rows[r][user[c, 0]]);
            }
            return table;
        }
    }
}
