using System;
using System.Data;
using System.Data.SqlClient;
using D.Common;
using D.IDAL;
using D.Exam.Model;
using D.SQLDAL;

namespace D.Exam.BLL
{
    /// <summary>
    /// 考试结果（D_Exam_Result）：Status 0 考试中（开考时记下，AddTime 为开考时间），1 已交卷
    /// </summary>
    public class B_Result
    {
        private ITable<M_Result> dal = new Table<M_Result>("D_Exam_Result", "Id");

        public int Add(M_Result model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 按 Number 更新
        /// </summary>
        public bool Update(M_Result model)
        {
            M_Result old = GetModel(model.Number);
            if (old == null)
                return false;
            model.Id = old.Id;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        public M_Result GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 编号为 number 的一次考试，没有时为 null
        /// </summary>
        public M_Result GetModel(string number)
        {
            return dal.GetModel("[Number]=@Number", new SqlParameter("@Number", number ?? ""));
        }

        /// <summary>
        /// 会员在试卷上未交卷的考试（Status 0），没有时为 null
        /// </summary>
        public M_Result GetOpenResult(int userId, int itemId)
        {
            return dal.GetModel("[UserId]=@UserId AND [ItemId]=@ItemId AND [Status]=0", new SqlParameter("@UserId", userId), new SqlParameter("@ItemId", itemId));
        }

        /// <summary>
        /// 会员在试卷上已交卷的次数
        /// </summary>
        public int GetSubmitNum(int userId, int itemId)
        {
            return dal.Count("[UserId]=@UserId AND [ItemId]=@ItemId AND [Status]=1", new SqlParameter("@UserId", userId), new SqlParameter("@ItemId", itemId));
        }

        /// <summary>
        /// 本次考试的编号：会员在试卷上有未交卷的考试时为它的编号，否则以 guid 为编号记下开考（Status 0，AddTime 为开考时间）
        /// </summary>
        public string GetNumber(int userId, int itemId, string guid)
        {
            M_Result open = GetOpenResult(userId, itemId);
            if (open != null)
                return open.Number;
            M_Result model = new M_Result { UserId = userId, ItemId = itemId, Number = guid, Status = 0, AddTime = DateTime.Now, UpdateTime = DateTime.Now };
            SetUserName(model);
            dal.Add(model);
            return guid;
        }

        private static void SetUserName(M_Result model)
        {
            D.Model.M_User user = new D.BLL.B_User().GetModel(model.UserId);
            if (user != null)
                model.UserName = user.UserName;
        }

        /// <summary>
        /// 从结果 result（DES 加密的 "题型@试题=答案&amp;...;..."）中取题型 paperItemId 中试题 themeId 的答案，没有时为空串；
        /// type 为 text 时答案是 DES 加密的文字，解密后返回
        /// </summary>
        public string GetResultValue(int paperItemId, int themeId, string result, string type)
        {
            string plain;
            try
            {
                plain = Function.DesDecrypt(result);
            }
            catch (Exception)
            {
                return string.Empty;
            }
            foreach (string part in plain.Split(';'))
            {
                string[] pair = part.Split(new[] { '@' }, 2);
                if (pair.Length < 2 || pair[0] != paperItemId.ToString())
                    continue;
                foreach (string answer in pair[1].Split('&'))
                {
                    string[] kv = answer.Split(new[] { '=' }, 2);
                    if (kv.Length == 2 && kv[0] == themeId.ToString())
                    {
                        if (type != "text")
                            return kv[1];
                        try { return Function.DesDecrypt(kv[1]); }
                        catch (Exception) { return kv[1]; }
                    }
                }
            }
            return string.Empty;
        }
    }
}
