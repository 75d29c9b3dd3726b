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
    }
}
