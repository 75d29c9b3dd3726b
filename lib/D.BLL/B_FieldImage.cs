using System.Data;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 字段图片（D_FieldImage）：把字段的值画成图片时的样式
    /// </summary>
    public class B_FieldImage
    {
        private ITable<M_FieldImage> dal = new Table<M_FieldImage>("D_FieldImage", "Id");

        public int Add(M_FieldImage model)
        {
            return dal.Add(model);
        }

        public bool Update(M_FieldImage model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有时返回 null
        /// </summary>
        public M_FieldImage GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id] ASC");
        }
    }
}
