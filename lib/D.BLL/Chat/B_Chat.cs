using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using AjaxPro;
using D.BLL;
using D.Common;
using D.Model;

namespace D.Chat.BLL
{
    /// <summary>
    /// 会员在线聊天：聊天记录（ChatDT）与各会员的聊天对象（UserListDT）放在内存中，会员退出时清除。
    /// 聊天页面（user/chat）通过 AjaxPro 发送（SendChat）和轮询（GetChat）消息，通过 ShowUserList.aspx 取会员列表（GetUserList）
    /// </summary>
    public class B_Chat
    {
        private static readonly object Lock = new object();

        /// <summary>
        /// 聊天记录：Id、SendId、SendName、ReceiveId（-1 为系统提醒）、Content（DES 加密）、DateTime
        /// </summary>
        public static DataTable ChatDT = NewChatDT();

        /// <summary>
        /// 会员的聊天对象：UserId、UserList（会员编号，逗号分隔）
        /// </summary>
        public static DataTable UserListDT = NewUserListDT();

        private static DataTable NewChatDT()
        {
            DataTable dt = new DataTable("Chat");
            dt.Columns.Add("Id", typeof(int)).AutoIncrement = true;
            dt.Columns["Id"].AutoIncrementSeed = 1;
            dt.Columns.Add("SendId", typeof(int));
            dt.Columns.Add("SendName", typeof(string));
            dt.Columns.Add("ReceiveId", typeof(int));
            dt.Columns.Add("Content", typeof(string));
            dt.Columns.Add("DateTime", typeof(DateTime));
            return dt;
        }

        private static DataTable NewUserListDT()
        {
            DataTable dt = new DataTable("UserList");
            dt.Columns.Add("UserId", typeof(int));
            dt.Columns.Add("UserList", typeof(string));
            return dt;
        }

        private static M_User LoginUser()
        {
            M_User user = new B_User().GetLoginModel();
            if (user == null)
                throw new InvalidOperationException("请登录后使用");
            return user;
        }

        /// <summary>
        /// 登录会员发消息给 receiveId，双方互相加入聊天对象
        /// </summary>
        [AjaxMethod]
        public void SendChat(int receiveId, string content)
        {
            M_User user = LoginUser();
            if (string.IsNullOrEmpty(content) || content.Trim().Length == 0)
                return;
            lock (Lock)
            {
                ChatDT.Rows.Add(null, user.UserId, user.NickName.Length > 0 ? user.NickName : user.UserName, receiveId, Function.DesEncrypt(HttpUtility.HtmlEncode(content)), DateTime.Now);
                AddUserList(user.UserId, receiveId);
                AddUserList(receiveId, user.UserId);
            }
        }

        private static void AddUserList(int userId, int otherId)
        {
            DataRow[] rows = UserListDT.Select("UserId=" + userId);
            if (rows.Length == 0)
                UserListDT.Rows.Add(userId, otherId.ToString());
            else if (Array.IndexOf(rows[0]["UserList"].ToString().Split(','), otherId.ToString()) < 0)
                rows[0]["UserList"] = rows[0]["UserList"] + "," + otherId;
        }

        /// <summary>
        /// 登录会员发出和收到的、编号大于 lastId 的消息（Id、SendId、SendName、ReceiveId、Content、Time）
        /// </summary>
        [AjaxMethod]
        public List<Dictionary<string, object>> GetChat(int lastId)
        {
            M_User user = LoginUser();
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            lock (Lock)
            {
                foreach (DataRow dr in ChatDT.Select("Id>" + lastId + " and (SendId=" + user.UserId + " or ReceiveId=" + user.UserId + ")", "Id ASC"))
                {
                    Dictionary<string, object> m = new Dictionary<string, object>();
                    m["Id"] = dr["Id"];
                    m["SendId"] = dr["SendId"];
                    m["SendName"] = dr["SendName"];
                    m["ReceiveId"] = dr["ReceiveId"];
                    m["Content"] = Function.DesDecrypt(dr["Content"].ToString());
                    m["Time"] = ((DateTime)dr["DateTime"]).ToString("HH:mm:ss");
                    list.Add(m);
                }
            }
            return list;
        }

        /// <summary>
        /// 会员列表的 HTML：v 为 1 时是 sendUserId 的聊天对象，否则是在线会员；同时记下 sendUserId 在线
        /// </summary>
        public string GetUserList(int sendUserId, int v)
        {
            B_UserOnline bllUserOnline = new B_UserOnline();
            B_User bllUser = new B_User();
            M_User user = bllUser.GetModel(sendUserId);
            if (user == null)
                return "";
            bllUserOnline.SetOnline(user.UserId, user.UserName);
            StringBuilder sb = new StringBuilder("<ul>");
            if (v == 1)
            {
                DataRow[] rows;
                lock (Lock)
                    rows = UserListDT.Select("UserId=" + sendUserId);
                if (rows.Length > 0)
                {
                    foreach (string id in rows[0]["UserList"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        M_User other = bllUser.GetModel(int.Parse(id));
                        if (other != null)
                            sb.Append(UserItem(other.UserId, other.UserName));
                    }
                }
            }
            else
            {
                foreach (DataRow dr in bllUserOnline.GetOnline().Rows)
                {
                    if ((int)dr["UserId"] != sendUserId)
                        sb.Append(UserItem((int)dr["UserId"], dr["UserName"].ToString()));
                }
            }
            return sb.Append("</ul>").ToString();
        }

        private static string UserItem(int userId, string userName)
        {
            return "<li><a href=\"javascript:\" onclick=\"OpenChat(" + userId + ",'" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(userName)) + "')\">" + HttpUtility.HtmlEncode(userName) + "</a></li>";
        }

        /// <summary>
        /// 会员退出：清除他的聊天对象，并把他从别人的聊天对象中去掉
        /// </summary>
        public void DeleteUserList(int userId)
        {
            lock (Lock)
            {
                foreach (DataRow dr in UserListDT.Select())
                {
                    if ((int)dr["UserId"] == userId)
                    {
                        dr.Delete();
                        continue;
                    }
                    List<string> ids = new List<string>(dr["UserList"].ToString().Split(','));
                    if (ids.Remove(userId.ToString()))
                        dr["UserList"] = string.Join(",", ids.ToArray());
                }
                UserListDT.AcceptChanges();
            }
        }

        /// <summary>
        /// 会员退出：清除他发出和收到的聊天记录
        /// </summary>
        public void DeleteUserChat(int userId)
        {
            lock (Lock)
            {
                foreach (DataRow dr in ChatDT.Select("SendId=" + userId + " or ReceiveId=" + userId))
                    dr.Delete();
                ChatDT.AcceptChanges();
            }
        }
    }
}
