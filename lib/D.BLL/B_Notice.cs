using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员公告：后台 admin/user 添加、修改、删除，会员中心显示
    /// </summary>
    public class B_Notice
    {
        private ITable<M_Notice> dal = new Table<M_Notice>("D_Notice", "Id");

        public M_Notice GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public int Add(M_Notice model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Notice model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }
    }
}
