using D.Chat.Model;
using D.SQLDAL;

namespace D.Chat.BLL
{
    /// <summary>
    /// 在线聊天的设置（D_SiteChat）
    /// </summary>
    public class B_SiteChat
    {
        /// <summary>
        /// 设置（第一行；没有时为空模型）
        /// </summary>
        public M_SiteChat GetModel()
        {
            return new Table<M_SiteChat>("D_SiteChat", "Id").GetModel("1=1") ?? new M_SiteChat();
        }
    }
}
