using System.Data;
using System.Text.RegularExpressions;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 后台登录 IP 限制：黑名单（ClassId 1）中的 IP 不能登录；有白名单（ClassId 2）时只有其中的 IP 能登录
    /// </summary>
    public class B_AdminIpLimit
    {
        private ITable<M_AdminIpLimit> dal = new Table<M_AdminIpLimit>("D_AdminIpLimit", "Id");

        public M_AdminIpLimit GetModel(int id)
        {
            return dal.GetModel(id);
        }

        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id] DESC");
        }

        public int Add(M_AdminIpLimit model)
        {
            return dal.Add(model);
        }

        public bool Update(M_AdminIpLimit model)
        {
            model.AddTime = dal.GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 访问者的 IP 不允许登录后台时提示并中止
        /// </summary>
        public void ExistsIp()
        {
            if (!IsAllowed(Function.GetIp()))
                Function.AdminMsg(0, "<li>您的IP（" + Function.GetIp() + "）不允许登录后台</li>");
        }

        private bool IsAllowed(string ip)
        {
            bool hasWhite = false, inWhite = false;
            foreach (M_AdminIpLimit rule in dal.GetList(null, null))
            {
                bool match = Match(rule.Ip, ip);
                if (rule.ClassId == 1 && match)
                    return false;
                if (rule.ClassId == 2)
                {
                    hasWhite = true;
                    inWhite |= match;
                }
            }
            return !hasWhite || inWhite;
        }

        /// <summary>
        /// 规则为一个 IP（可用 * 通配），或用逗号、换行分开的多个
        /// </summary>
        private static bool Match(string rule, string ip)
        {
            foreach (string one in Regex.Split(rule ?? "", @"[,\s|]+"))
                if (one.Length > 0 && Regex.IsMatch(ip, "^" + Regex.Escape(one).Replace(@"\*", @"\d+") + "$"))
                    return true;
            return false;
        }
    }
}
