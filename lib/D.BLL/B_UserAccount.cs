using System;
using System.Data;
using System.Data.SqlClient;
using D.Conn;
using D.Common;
using D.Model;

namespace D.BLL
{
    /// <summary>
    /// 会员的点数与权限
    /// </summary>
    public class B_UserAccount
    {
        /// <summary>
        /// 前台浏览内容的权限（power 为栏目 Charge 中的项，如 ReadInfo）：1 按栏目权限；2 按内容的 ReadPower（0 开放，2 按栏目，其余要会员）；
        /// 阅读要扣点数（ConsumePoint，下载 DownFile 时为 FileConsumePoint）时也要会员。需要会员时游客转到提示页
        /// </summary>
        public void CallInfoPower(M_InfoModel model, M_Column column, DataRow dr, string power)
        {
            B_Common bllCommon = new B_Common();
            if (column == null || column.ColId == 0)
                return;
            string readPower = dr.Table.Columns.Contains("ReadPower") ? dr["ReadPower"].ToString() : "2";
            if (bllCommon.GetSplitInfo(power, 0, column.Charge) != "2" || readPower == "2")
                new B_Column().CallColumnPower(column);
            else if (readPower.Length > 0 && readPower != "0")
                Function.UserMsg(0, "<li>该内容只对会员开放，请先登录</li><li><a href='" + Param.ApplicationRootPath + "/user/login.aspx'>会员登录</a> <a href='javascript:window.history.back()'>返回上一页</a></li>");
            int point;
            if (int.TryParse(bllCommon.GetSplitInfo(power == "DownFile" ? "FileConsumePoint" : "ConsumePoint", 0, column.Charge), out point) && point > 0)
                Function.UserMsg(0, "<li>" + (power == "DownFile" ? "下载" : "阅读") + "该内容要扣 " + point + " 点，请先登录</li><li><a href='" + Param.ApplicationRootPath + "/user/login.aspx'>会员登录</a> <a href='javascript:window.history.back()'>返回上一页</a></li>");
        }

        /// <summary>
        /// 记下一笔积分、点数、金额、有效期的变动（D_UserAccount）：各项为变动值和变动后的总数，type 如 Login、Reg、Invite
        /// </summary>
        public void AddLoginAccount(int userId, string userName, int integral, int integralSum, decimal point, decimal pointSum, decimal money, decimal moneySum, int expire, string content, string type, DateTime time)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_UserAccount] ([UserId],[UserName],[Integral],[IntegralSum],[Point],[PointSum],[Money],[MoneySum],[Expire],[Content],[Type],[AddTime]) VALUES (@UserId,@UserName,@Integral,@IntegralSum,@Point,@PointSum,@Money,@MoneySum,@Expire,@Content,@Type,@AddTime)",
                new SqlParameter("@UserId", userId), new SqlParameter("@UserName", userName ?? ""), new SqlParameter("@Integral", integral), new SqlParameter("@IntegralSum", integralSum),
                new SqlParameter("@Point", point), new SqlParameter("@PointSum", pointSum), new SqlParameter("@Money", money), new SqlParameter("@MoneySum", moneySum),
                new SqlParameter("@Expire", expire), new SqlParameter("@Content", content ?? ""), new SqlParameter("@Type", type ?? ""), new SqlParameter("@AddTime", time));
        }

        /// <summary>
        /// 会员今天已因登录得到积分的次数
        /// </summary>
        public int ToDayLoginNum(int userId)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM [D_UserAccount] WHERE [UserId]=@UserId AND [Type]='Login' AND [AddTime]>=@Today",
                new SqlParameter("@UserId", userId), new SqlParameter("@Today", DateTime.Today)));
        }
    }
}
