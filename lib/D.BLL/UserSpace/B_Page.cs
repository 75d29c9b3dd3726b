using System.Data.SqlClient;
using D.IDAL;
using D.SQLDAL;
using D.UserSpace.Model;

namespace D.UserSpace.BLL
{
    /// <summary>
    /// 空间页面（D_UserSpace_Page）：每个页面由 B_Garvanex.CreateFile 生成为空间目录下的 EnName.aspx
    /// </summary>
    public class B_Page
    {
        private ITable<M_Page> dal = new Table<M_Page>("D_UserSpace_Page", "Id");

        public int Add(M_Page model)
        {
            return dal.Add(model);
        }

        public bool Update(M_Page model)
        {
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Page GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 文件名 enName 是否已被使用
        /// </summary>
        public bool Exists(string enName)
        {
            return dal.Count("[EnName]=@EnName", new SqlParameter("@EnName", enName)) > 0;
        }
    }
}
