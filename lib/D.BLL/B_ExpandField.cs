using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 栏目扩展字段
    /// </summary>
    public class B_ExpandField
    {
        private ITable<M_ExpandField> dal = new Table<M_ExpandField>("D_ExpandField", "FieldId");

        /// <summary>
        /// 添加字段，返回新字段的编号
        /// </summary>
        public int Add(M_ExpandField model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改字段，添加时间不变
        /// </summary>
        public bool Update(M_ExpandField model)
        {
            M_ExpandField old = dal.GetModel(model.FieldId);
            if (old != null)
                model.AddDate = old.AddDate;
            return dal.Update(model);
        }

        public M_ExpandField GetModel(int fieldId)
        {
            return dal.GetModel(fieldId);
        }

        public bool Delete(int fieldId)
        {
            return dal.Delete(fieldId);
        }

        /// <summary>
        /// 全部栏目的扩展字段
        /// </summary>
        public DataTable GetAll()
        {
            return dal.GetTable(null, "[ColId],[FieldId]");
        }

        /// <summary>
        /// 一个栏目自己的扩展字段
        /// </summary>
        public DataTable GetList(int colId)
        {
            return dal.GetTable("[ColId]=@ColId", "[FieldId]", new SqlParameter("@ColId", colId));
        }

        /// <summary>
        /// 一个栏目录入时用的全部扩展字段：自己的，加上从上级栏目继承的（栏目的 ExpandField 为继承的字段编号）
        /// </summary>
        public DataTable GetColumnAllExpandField(int colId)
        {
            DataTable dt = GetList(colId);
            string inherit = new B_Column().GetModel(colId).ExpandField;
            if (!string.IsNullOrEmpty(inherit))
            {
                DataView dv = new DataView(GetAll());
                dv.RowFilter = "FieldId IN (" + inherit + ")";
                dt.Merge(dv.ToTable());
            }
            return dt;
        }

        /// <summary>
        /// 各级上级栏目的扩展字段（供栏目选择继承）
        /// </summary>
        public DataTable GetParentColumnField(int colId)
        {
            string parents = new B_Column().GetParentColId(new B_Column().GetModel(colId).ParentId, true);
            if (parents.Length == 0)
                return GetList(-1);
            return dal.GetTable("[ColId] IN (" + parents + ")", "[ColId],[FieldId]");
        }

        /// <summary>
        /// 录入栏目 colId 的信息时用哪个栏目的专用录入页：栏目继承上级的扩展录入（IsParentExpand）时往上找，否则为它自己
        /// </summary>
        public int GetParentExpandId(int colId)
        {
            B_Column bllColumn = new B_Column();
            System.Collections.Generic.List<int> seen = new System.Collections.Generic.List<int>();
            M_Column column = bllColumn.GetModel(colId);
            while (column.IsParentExpand && column.ParentId > 0 && !seen.Contains(column.ColId))
            {
                seen.Add(column.ColId);
                column = bllColumn.GetModel(column.ParentId);
            }
            return column.ColId > 0 ? column.ColId : colId;
        }

        /// <summary>
        /// 彻底删除信息前，网站设置删除信息时删除图片（DelInfoImage）的，删除信息的图片、文件字段（Pic、Image、Soft、Movie 等）在模型上传目录中的文件
        /// </summary>
        public void DeleteExpandTableContent(M_InfoModel model, int id)
        {
            M_Site site = new B_Site().GetModel();
            DataRow row = new B_Info().GetInfo(model.TableName, "Id", id);
            if (!site.DelInfoImage || row == null)
                return;
            string root = System.IO.Path.Combine(B_UpLoadPic.UploadRoot(site), model.UploadPath.Trim('/').Replace(site.UploadFolder.Trim('/') + "/", ""));
            foreach (DataRow field in new B_Field().GetList(model.TableName).Rows)
            {
                string data = field["FieldData"].ToString().ToLower(), name = field["Name"].ToString();
                if ((data != "pic" && data != "image" && data != "soft" && data != "movie" && data != "file") || !row.Table.Columns.Contains(name))
                    continue;
                foreach (string item in row[name].ToString().Split(new[] { ',', '$' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    string path = item.Contains("|") ? item.Split('|')[1] : item;
                    if (path.Length == 0 || path.Contains("..") || path.Contains(":") || path.StartsWith("/"))
                        continue;
                    string file = System.IO.Path.Combine(root, path);
                    if (System.IO.File.Exists(file))
                        System.IO.File.Delete(file);
                }
            }
        }
    }
}
