using System;
using System.Data.SqlClient;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 采集历史（D_Collection_History）：采过的页面，Result 1 失败、2 成功
    /// </summary>
    public class B_Collection_History
    {
        private ITable<M_Collection_History> dal = new Table<M_Collection_History>("D_Collection_History", "Id");

        /// <summary>
        /// 记下一次采集：同一地址只留最近一条
        /// </summary>
        public void Add(int itemId, string url, string title, bool success, string msg)
        {
            dal.Delete("[Url]=@Url", new SqlParameter("@Url", url));
            dal.Add(new M_Collection_History { ItemId = itemId, Url = url, Title = title, Result = success ? 2 : 1, Msg = msg, AddTime = DateTime.Now });
        }

        /// <summary>
        /// 该项目是否已成功采集过此地址
        /// </summary>
        public bool Exists(int itemId, string url)
        {
            return dal.Count("[ItemId]=@ItemId AND [Url]=@Url AND [Result]=2", new SqlParameter("@ItemId", itemId), new SqlParameter("@Url", url)) > 0;
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 清除记录：result 0 全部，1 失败的，2 成功的
        /// </summary>
        public int DeleteAll(int result)
        {
            if (result == 0)
                return dal.Delete("1=1");
            return dal.Delete("[Result]=@Result", new SqlParameter("@Result", result));
        }

        /// <summary>
        /// 按地址取记录，没有时返回 null
        /// </summary>
        public M_Collection_History GetModel(string url)
        {
            return dal.GetModel("[Url]=@Url", new SqlParameter("@Url", url));
        }
    }
}
