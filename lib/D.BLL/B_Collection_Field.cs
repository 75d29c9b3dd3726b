using System.Collections.Generic;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 采集项目中各字段的取值与截取规则（D_Collection_Field），按 ItemId、FieldId 取
    /// </summary>
    public class B_Collection_Field
    {
        private ITable<M_Collection_Field> dal = new Table<M_Collection_Field>("D_Collection_Field", "Id");

        /// <summary>
        /// 添加字段的取值方式（内容采集页：SetValue、Value）
        /// </summary>
        public int Add(M_Collection_Field model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改字段的取值方式（SetValue、Value），截取规则不变
        /// </summary>
        public bool Update(M_Collection_Field model)
        {
            M_Collection_Field old = GetModel(model.ItemId, model.FieldId);
            if (old == null)
                return false;
            old.SetValue = model.SetValue;
            old.Value = model.Value;
            return dal.Update(old);
        }

        /// <summary>
        /// 添加字段的截取规则（规则设置页）
        /// </summary>
        public int AddField(M_Collection_Field model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改字段的截取规则（规则设置页，连同 SetValue、Value）
        /// </summary>
        public bool UpdateField(M_Collection_Field model)
        {
            M_Collection_Field old = GetModel(model.ItemId, model.FieldId);
            if (old == null)
                return false;
            model.Id = old.Id;
            return dal.Update(model);
        }

        /// <summary>
        /// 某项目某字段的设置，没有时返回 null
        /// </summary>
        public M_Collection_Field GetModel(int itemId, int fieldId)
        {
            return dal.GetModel("[ItemId]=@ItemId AND [FieldId]=@FieldId", new SqlParameter("@ItemId", itemId), new SqlParameter("@FieldId", fieldId));
        }

        /// <summary>
        /// 某项目的全部字段设置
        /// </summary>
        public List<M_Collection_Field> GetList(int itemId)
        {
            return dal.GetList("[ItemId]=@ItemId", "[Id]", new SqlParameter("@ItemId", itemId));
        }
    }
}
