using System;
using System.Data;
using System.Text.RegularExpressions;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 信息权限（D_UserPowerInfo）：哪些会员可以看模型信息的内容
    /// </summary>
    public class B_UserPowerInfo
    {
        private ITable<M_UserPowerInfo> dal = new Table<M_UserPowerInfo>("D_UserPowerInfo", "Id");

        /// <summary>
        /// 全部信息权限
        /// </summary>
        public DataTable GetAll()
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_UserPowerInfo] ORDER BY [Id]");
        }

        public int Add(M_UserPowerInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 修改时保留原来的添加时间
        /// </summary>
        public bool Update(M_UserPowerInfo model)
        {
            M_UserPowerInfo old = GetModel(model.Id);
            if (old != null)
                model.AddTime = old.AddTime;
            return dal.Update(model);
        }

        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 没有该项时返回 null
        /// </summary>
        public M_UserPowerInfo GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 信息 row 按信息权限 id 对当前访问者显示的内容：未登录时 NoLoginShow；PowerType 为 2 且会员组不在 UserGroup 中时 NoPowerShow；
        /// 否则 PowerShow。其中 {D_F_字段名} 换成信息的字段值；decode 为 true 时内容按 html 输出（保存时编码过）
        /// </summary>
        public string GetHtml(int id, DataRow row, bool decode)
        {
            M_UserPowerInfo model = GetModel(id);
            if (model == null)
                return string.Empty;
            M_User user = new B_User().GetLoginModel();
            int groupId = user == null ? -1 : user.UserGroupId;
            string html = groupId < 0 ? model.NoLoginShow : model.PowerType == 2 && model.UserGroup.IndexOf("|" + groupId + "|") == -1 ? model.NoPowerShow : model.PowerShow;
            if (decode)
                html = Function.Decode(html);
            return Regex.Replace(html, "{D_F_(\\w+)}", m => row != null && row.Table.Columns.Contains(m.Groups[1].Value) ? row[m.Groups[1].Value].ToString() : string.Empty, RegexOptions.IgnoreCase);
        }
    }
}
