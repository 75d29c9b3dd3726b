using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using D.BLL;
using D.Conn;
using D.Model;

namespace D.HttpPipeLine
{
    /// <summary>
    /// 页面访问日志：网站设置的 HttpModulePageLog 开启时，把每次页面（.aspx）请求记入 D_PageLogger（后台 页面日志 pagelogger.aspx 列出）
    /// </summary>
    public class PageLoggerModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.EndRequest += Log;
        }

        public void Dispose()
        {
        }

        private static void Log(object sender, EventArgs e)
        {
            HttpRequest request = ((HttpApplication)sender).Request;
            if (!request.Path.EndsWith(".aspx", StringComparison.OrdinalIgnoreCase) || request.Path.IndexOf("/install/", StringComparison.OrdinalIgnoreCase) >= 0
                || !new B_Site().GetModel().HttpModulePageLog)
                return;
            M_User user = new B_User().GetLoginModel();
            SqlHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO [D_PageLogger] ([Url],[UrlReferrer],[Ip],[UserAgent],[UserName],[AddTime]) VALUES (@Url,@UrlReferrer,@Ip,@UserAgent,@UserName,GETDATE())",
                new SqlParameter("@Url", request.RawUrl), new SqlParameter("@UrlReferrer", request.UrlReferrer == null ? "" : request.UrlReferrer.ToString()),
                new SqlParameter("@Ip", request.UserHostAddress ?? ""), new SqlParameter("@UserAgent", request.UserAgent ?? ""), new SqlParameter("@UserName", user == null ? "" : user.UserName));
        }
    }
}
