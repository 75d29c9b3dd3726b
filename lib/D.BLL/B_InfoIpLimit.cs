using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 信息 IP 限制规则（D_InfoIpLimit）
    /// </summary>
    public class B_InfoIpLimit
    {
        private ITable<M_InfoIpLimit> dal = new Table<M_InfoIpLimit>("D_InfoIpLimit", "Id");

        public int Add(M_InfoIpLimit model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_InfoIpLimit model)
        {
            model.AddTime = GetModel(model.Id).AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回空模型
        /// </summary>
        public M_InfoIpLimit GetModel(int id)
        {
            return dal.GetModel(id) ?? new M_InfoIpLimit();
        }

        public DataTable GetAll()
        {
            return dal.GetTable(null, "[Id] DESC");
        }

        /// <summary>
        /// 信息的 IP 限制：ipLimit 为 1 时按规则检查访问者的 IP：在黑名单分类的规则中，或有白名单规则而不在其中时，转到提示页
        /// </summary>
        public void ExistsIp(int ipLimit)
        {
            if (ipLimit != 1)
                return;
            string ip = HttpContext.Current.Request.UserHostAddress;
            bool hasWhite = false, inWhite = false;
            B_InfoIpClass bllClass = new B_InfoIpClass();
            foreach (DataRow row in GetAll().Rows)
            {
                bool match = false;
                foreach (string rule in row["Ip"].ToString().Split(','))
                    if (rule.Trim().Length > 0 && Regex.IsMatch(ip, "^" + Regex.Escape(rule.Trim()).Replace("\\*", "\\d+") + "$"))
                        match = true;
                if (bllClass.GetModel((int)row["ClassId"]).Type == 2)
                {
                    hasWhite = true;
                    inWhite |= match;
                }
                else if (match)
                    Function.UserMsg(0, "<li>您的IP（" + ip + "）不能访问该内容</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
            if (hasWhite && !inWhite)
                Function.UserMsg(0, "<li>您的IP（" + ip + "）不能访问该内容</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
