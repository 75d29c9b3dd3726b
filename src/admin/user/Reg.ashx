<%@ WebHandler Language="C#" Class="admin_user_RegCheck" %>
using System.Web;

/// <summary>
/// 注册的 ajax 检查：Reg.ashx?UserName= 答该用户名能否注册（admin_user_Reg.ExistsUserName 的 HTML），要管理员登录
/// </summary>
public class admin_user_RegCheck : IHttpHandler, System.Web.SessionState.IRequiresSessionState
{
    public void ProcessRequest(HttpContext context)
    {
        new D.BLL.B_Admin().CheckIsLogin("User");
        context.Response.ContentType = "text/html";
        context.Response.Write(new admin_user_Reg().ExistsUserName((context.Request["UserName"] ?? "").Trim()));
    }

    public bool IsReusable
    {
        get { return false; }
    }
}
