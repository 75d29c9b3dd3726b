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
        /// 栏目录入页用的栏目：自己有扩展字段（自己的或继承的）时为自己，否则为最近的有扩展字段的上级栏目；都没有时为它自己
        /// </summary>
        public int GetParentExpandId(int colId)
        {
            B_Column bllColumn = new B_Column();
            for (M_Column column = bllColumn.GetModel(colId); column != null && column.ColId != 0; column = bllColumn.GetModel(column.ParentId))
                if (GetColumnAllExpandField(column.ColId).Rows.Count > 0)
                    return column.ColId;
            return colId;
        }
    }
}
