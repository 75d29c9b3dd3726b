using System;
using System.Data;
using System.IO;
using D.Common;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 添加、修改信息时自动生成（admin/other/addinfoautocreate.aspx 保存在 config/D.AutoCreate.config）：
    /// 每个模型一行，ModelId、IndexPage、ModelPage（True/False）、ColumnPage（栏目字段名，逗号分开）、ModelInfo（True/False）、
    /// ColumnInfo（栏目字段名，逗号分开）、SinglePage（单页编号）
    /// </summary>
    public class B_AutoCreate
    {
        private DataRow GetRow(int modelId)
        {
            DataTable dt = new DataTable("AutoCreate");
            dt.Columns.Add("ModelId", typeof(int));
            foreach (string name in new[] { "IndexPage", "ModelPage", "ColumnPage", "ModelInfo", "ColumnInfo", "SinglePage" })
                dt.Columns.Add(name, typeof(string));
            string path = Path.Combine(Param.SiteRootPath, Param.ConfDir.Trim('/'), "D.AutoCreate.config");
            if (File.Exists(path))
                dt.ReadXml(path);
            DataRow[] rows = dt.Select("ModelId=" + modelId);
            return rows.Length > 0 ? rows[0] : null;
        }

        private bool IsTrue(int modelId, string name)
        {
            DataRow dr = GetRow(modelId);
            return dr != null && dr[name].ToString().Equals("True", StringComparison.OrdinalIgnoreCase);
        }

        private bool InList(int modelId, string name, string value)
        {
            DataRow dr = GetRow(modelId);
            return dr != null && ("," + dr[name] + ",").IndexOf("," + value + ",", StringComparison.OrdinalIgnoreCase) != -1;
        }

        /// <summary>
        /// 模型的信息保存后是否生成首页
        /// </summary>
        public bool IndexPage(int modelId)
        {
            return IsTrue(modelId, "IndexPage");
        }

        public bool ModelPage(int modelId)
        {
            return IsTrue(modelId, "ModelPage");
        }

        /// <summary>
        /// 栏目字段 colName 选了栏目的信息保存后是否生成栏目页
        /// </summary>
        public bool ColumnPage(int modelId, string colName)
        {
            return InList(modelId, "ColumnPage", colName);
        }

        /// <summary>
        /// 模型的信息保存后是否生成其内容页
        /// </summary>
        public bool ModelInfo(int modelId)
        {
            return IsTrue(modelId, "ModelInfo");
        }

        /// <summary>
        /// 栏目字段 colName 选了栏目的信息保存后是否生成其内容页
        /// </summary>
        public bool ColumnInfo(int modelId, string colName)
        {
            return InList(modelId, "ColumnInfo", colName);
        }

        /// <summary>
        /// 模型的信息保存后生成的单页编号
        /// </summary>
        public string SinglePage(int modelId)
        {
            DataRow dr = GetRow(modelId);
            return dr == null ? string.Empty : dr["SinglePage"].ToString();
        }

        /// <summary>
        /// 信息 id 保存后按设置生成：首页、模型页、信息所在栏目及其上级栏目（其一级栏目选中时）的栏目页、信息的内容页
        /// （设置选中时，或信息所在栏目设为生成内容页时）、设置的单页
        /// </summary>
        public void Create(M_InfoModel model, int id)
        {
            B_Create bllCreate = new B_Create();
            if (IndexPage(model.ModelId))
                bllCreate.CreateIndexPage(null, true, false, false);
            if (ModelPage(model.ModelId))
                bllCreate.CreateModelPage(model.ModelId, false);
            DataRow dr = new B_Info().GetInfo(model.TableName, "Id", id);
            if (dr == null)
                return;
            B_Column bllColumn = new B_Column();
            M_Column column = bllColumn.GetModel(bllCreate.GetInfoColId(model, dr)) ?? new M_Column();
            bool columnPage = false, columnInfo = false;
            foreach (DataRow field in new B_InfoModel().GetModelUseColumnField(model.TableName).Rows)
            {
                columnPage |= ColumnPage(model.ModelId, field["Name"].ToString());
                columnInfo |= ColumnInfo(model.ModelId, field["Name"].ToString());
            }
            if (column.ColId > 0 && columnPage)
                for (M_Column c = column; c != null; c = bllColumn.GetModel(c.ParentId))
                    bllCreate.CreateColumnPage(model.TableName, c.ColId, false);
            if (ModelInfo(model.ModelId) || column.IsCreateInfo || column.ColId > 0 && columnInfo)
                bllCreate.CreateInfoPage(false, model, column, dr, null);
            B_Create_Rule.CreateSinglePages(SinglePage(model.ModelId), false);
        }
    }
}
