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
        /// 改变短消息的状态：Read 已读，ReceiveDel 收件人删除，SendDel 发件人删除（到回收站，1），
        /// ReceiveRecycleDel、SendRecycleDel 从回收站删除（2），DraftToSend 草稿发出，
        /// SendReceiveDel 管理员删到回收站（两方都为 1），Revert 从回收站还原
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
            else if (action == "ReceiveRecycleDel")
                model.ReceiveDel = 2;
            else if (action == "SendRecycleDel")
                model.SendDel = 2;
            else if (action == "DraftToSend")
                model.IsDraft = false;
            else if (action == "SendReceiveDel")
                model.SendDel = model.ReceiveDel = 1;
            else if (action == "Revert")
                model.SendDel = model.ReceiveDel = 0;
            dal.Update(model);
        }

        public int Add(M_Message model)
        {
            return dal.Add(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }
    }
}
