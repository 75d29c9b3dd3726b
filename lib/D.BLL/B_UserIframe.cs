using System.Data;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员中心的框架（D_UserIframe）：会员组设置 UserIframe 指定时，会员中心用它的左栏和右栏页面
    /// </summary>
    public class B_UserIframe
    {
        private ITable<M_UserIframe> dal = new Table<M_UserIframe>("D_UserIframe", "Id");

        /// <summary>
        /// 没有时为空模型
        /// </summary>
        public M_UserIframe GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_UserIframe();
        }

        public int Add(M_UserIframe model)
        {
            return dal.Add(model);
        }

        public bool Update(M_UserIframe model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除导航和它的左侧链接
        /// </summary>
        public void Delete(int id)
        {
            dal.Delete("[Id]=@Id OR [ParentId]=@Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// 会员中心的导航（顶层）
        /// </summary>
        public DataTable GetList()
        {
            return GetListLeft(0);
        }

        /// <summary>
        /// 导航 parentId 的左侧链接
        /// </summary>
        public DataTable GetListLeft(int parentId)
        {
            return dal.GetTable("[ParentId]=@ParentId", "[Id] ASC", new SqlParameter("@ParentId", parentId));
        }
    }
}
