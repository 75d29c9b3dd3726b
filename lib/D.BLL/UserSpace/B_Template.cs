using System.Data;
using D.IDAL;
using D.SQLDAL;
using D.UserSpace.Model;

namespace D.UserSpace.BLL
{
    /// <summary>
    /// 空间模板（D_UserSpace_Template）
    /// </summary>
    public class B_Template
    {
        private ITable<M_Template> dal = new Table<M_Template>("D_UserSpace_Template", "Id");

        public int Add(M_Template model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Template model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Template GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public DataTable GetAll()
        {
            return dal.GetTable("", "[Id]");
        }
    }
}
