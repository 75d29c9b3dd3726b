using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员的短消息（D_Message）
    /// </summary>
    public class B_Message
    {
        private ITable<M_Message> dal = new Table<M_Message>("D_Message", "Id");

        /// <summary>
        /// 没有时为空模型
        /// </summary>
        public M_Message GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_Message();
        }

        /// <summary>
        /// 改变短消息的状态：Read 已读，ReceiveDel 收件人删除，SendDel 发件人删除
        /// </summary>
        public void MoveMessage(int id, string action)
        {
            M_Message model = dal.GetModel(id);
            if (model == null)
                return;
            if (action == "Read")
                model.IsRead = true;
            else if (action == "ReceiveDel")
                model.ReceiveDel = 1;
            else if (action == "SendDel")
                model.SendDel = 1;
            dal.Update(model);
        }
    }
}
