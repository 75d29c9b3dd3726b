using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 关键字（D_Tag）
    /// </summary>
    public class B_Tag
    {
        private ITable<M_Tag> dal = new Table<M_Tag>("D_Tag", "TagId");

        public int Add(M_Tag model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_Tag model)
        {
            model.AddTime = GetModel(model.TagId).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回空模型
        /// </summary>
        public M_Tag GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Tag();
        }

        /// <summary>
        /// 是否已有这个关键字
        /// </summary>
        public bool Exists(string name)
        {
            return dal.Count("[Name]=@Name", new SqlParameter("@Name", name)) > 0;
        }
    }
}
