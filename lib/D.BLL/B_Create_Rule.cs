using System;
using System.Data;
using System.IO;
using D.Common;
using D.Conn;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 一键生成的规则（admin/other/setcreatetatal.aspx 保存在 config/D.CreateRule.config），
    /// admin/create/createtatal.aspx（或网站设置 ServerThread 为 1 时 CreateRule.aspx 的线程）按规则生成
    /// </summary>
    public class B_Create_Rule
    {
        /// <summary>
        /// 线程生成：是否在生成、百分比、开始时间、正在生成的项目
        /// </summary>
        public static bool IsExecute;
        public static int per;
        public static DateTime startTime = DateTime.Now;
        public static string PlayName = string.Empty;

        private static string FilePath
        {
            get { return Path.Combine(Param.SiteRootPath, Param.ConfDir.Trim('/'), "D.CreateRule.config"); }
        }

        /// <summary>
        /// 规则表：一行，Index（首页 True/False）、Model（模型编号，逗号分开）、Column（模型编号=栏目英文名$栏目编号|...，逗号分开）、
        /// ModelInfo（模型编号=最新条数，逗号分开）、ColumnInfo（模型编号=栏目英文名$栏目编号|...=最新条数，逗号分开）、SinglePage（单页编号）、Mobile
        /// </summary>
        public DataTable readFile()
        {
            DataTable dt = new DataTable("CreateRule");
            foreach (string name in new[] { "Index", "Model", "Column", "ModelInfo", "ColumnInfo", "SinglePage", "Mobile" })
                dt.Columns.Add(name, typeof(string));
            if (File.Exists(FilePath))
                dt.ReadXml(FilePath);
            if (dt.Rows.Count == 0)
                dt.Rows.Add("False", "", "", "", "", "", "False");
            return dt;
        }

        public void saveFile(string index, string model, string column, string modelInfo, string columnInfo, string singlePage, string mobile)
        {
            DataTable dt = readFile();
            dt.Rows.Clear();
            dt.Rows.Add(index, model, column, modelInfo, columnInfo, singlePage, mobile);
            dt.WriteXml(FilePath, XmlWriteMode.WriteSchema);
        }

        public void CreateIndex(DataRow dr, bool isMobile)
        {
            if (dr["Index"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase))
                new B_Create().CreateIndexPage(null, true, isMobile, false);
        }

        public void CreateModel(DataRow dr, bool isMobile)
        {
            foreach (string id in dr["Model"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                new B_Create().CreateModelPage(int.Parse(id), isMobile);
        }

        /// <summary>
        /// 选中的栏目（含下级栏目）各生成其全部分页
        /// </summary>
        public void CreateColumn(DataRow dr, bool isMobile)
        {
            foreach (string item in dr["Column"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split('=');
                M_InfoModel model = new B_InfoModel().GetModel(int.Parse(parts[0]));
                foreach (int colId in ColIds(parts.Length > 1 ? parts[1] : ""))
                    foreach (string id in new B_Column().GetChildId(colId, true).Split(','))
                        new B_Create().CreateColumnPage(model.TableName, int.Parse(id), isMobile);
            }
        }

        /// <summary>
        /// 各模型最新若干条信息的内容页
        /// </summary>
        public void CreateModelInfo(DataRow dr, bool isMobile)
        {
            foreach (string item in dr["ModelInfo"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split('=');
                CreateInfo(new B_InfoModel().GetModel(int.Parse(parts[0])), "", parts.Length > 1 ? parts[1] : "", isMobile);
            }
        }

        /// <summary>
        /// 选中栏目（含下级栏目）最新若干条信息的内容页
        /// </summary>
        public void CreateColumnInfo(DataRow dr, bool isMobile)
        {
            foreach (string item in dr["ColumnInfo"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split('=');
                string ids = string.Empty;
                foreach (int colId in ColIds(parts.Length > 1 ? parts[1] : ""))
                    ids += (ids.Length > 0 ? "," : "") + new B_Column().GetChildId(colId, true);
                M_InfoModel model = new B_InfoModel().GetModel(int.Parse(parts[0]));
                if (ids.Length > 0)
                    CreateInfo(model, B_Create.ColumnWhere(model, ids.Split(',')), parts.Length > 2 ? parts[2] : "", isMobile);
            }
        }

        /// <summary>
        /// 选中的单页（电脑版，有手机版模板的也生成手机版）
        /// </summary>
        public void CreateSinglePage(DataRow dr)
        {
            CreateSinglePages(dr["SinglePage"].ToString(), false);
            CreateSinglePages(dr["SinglePage"].ToString(), true);
        }

        /// <summary>
        /// 逗号分开的单页编号逐个生成（手机版只生成有手机版模板的）
        /// </summary>
        public static void CreateSinglePages(string ids, bool isMobile)
        {
            foreach (string id in ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                new B_SinglePage().CreateSinglePage(isMobile, int.Parse(id.Trim()));
        }

        /// <summary>
        /// 线程生成（CreateRule.aspx 启动）：按规则依次生成，更新 per、PlayName，结束时 IsExecute 为 false
        /// </summary>
        public void ExecuteCreate()
        {
            try
            {
                DataRow dr = readFile().Rows[0];
                bool mobile = dr["Mobile"].ToString().Equals("True", StringComparison.OrdinalIgnoreCase);
                Action<string, int, Action> step = (name, percent, create) => { PlayName = name; create(); per = percent; };
                step("首页", 5, () => { CreateIndex(dr, false); if (mobile) CreateIndex(dr, true); });
                step("模型页", 15, () => { CreateModel(dr, false); if (mobile) CreateModel(dr, true); });
                step("栏目页", 35, () => { CreateColumn(dr, false); if (mobile) CreateColumn(dr, true); });
                step("模型内容页", 65, () => { CreateModelInfo(dr, false); if (mobile) CreateModelInfo(dr, true); });
                step("栏目内容页", 90, () => { CreateColumnInfo(dr, false); if (mobile) CreateColumnInfo(dr, true); });
                step("单页", 100, () => CreateSinglePage(dr));
            }
            finally
            {
                new B_Create().ClearHashTable();
                IsExecute = false;
            }
        }

        /// <summary>
        /// “栏目英文名$栏目编号|...” 中的栏目编号
        /// </summary>
        private static int[] ColIds(string list)
        {
            string[] items = list.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            int[] ids = new int[items.Length];
            for (int i = 0; i < items.Length; i++)
                ids[i] = int.Parse(items[i].Substring(items[i].LastIndexOf('$') + 1));
            return ids;
        }

        /// <summary>
        /// 模型表中满足 where 的最新 num 条信息生成内容页
        /// </summary>
        private static void CreateInfo(M_InfoModel model, string where, string num, bool isMobile)
        {
            int top;
            if (model.ModelId == 0 || !int.TryParse(num, out top) || top <= 0)
                return;
            DataTable dt = SqlHelper.ExecuteTable(CommandType.Text, "SELECT TOP " + top + " * FROM [" + model.TableName.Replace("]", "") + "]" + (where.Length > 0 ? " WHERE " + where : "") + " ORDER BY [Id] DESC");
            foreach (DataRow row in dt.Rows)
                new B_Create().CreateInfoPage(isMobile, model, null, row, dt);
        }
    }
}
