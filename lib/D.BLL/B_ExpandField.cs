using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 扩展字段（其成员由所属模块补上）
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
    }
}
