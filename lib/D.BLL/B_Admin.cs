using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 管理员：登录状态（Cookie ObriLinAdmin）、登录与权限检查、管理员帐号
    /// </summary>
    public class B_Admin
    {
        private ITable<M_Admin> dal = new Table<M_Admin>("D_Admin", "AdminId");
        private const string CookieName = "ObriLinAdmin";
        private const string ContextKey = "ObriLin.LoginAdmin";

        public M_Admin GetModel(int adminId)
        {
            return dal.GetModel(adminId);
        }

        /// <summary>
        /// 用户名和密码（明文）都正确、允许登录且未锁定的管理员；模型的 PassWord 为传入的密码
        /// </summary>
        public M_Admin GetModel(string userName, string passWord)
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(passWord))
                return null;
            M_Admin model = dal.GetModel("[UserName]=@UserName AND [PassWord]=@PassWord AND [IsLogin]=1 AND [IsLock]=0",
                new SqlParameter("@UserName", userName), new SqlParameter("@PassWord", Function.Encrypt(passWord, 1)));
            if (model != null)
                model.PassWord = passWord;
            return model;
        }

        public bool Exists(string userName)
        {
            return dal.Count("[UserName]=@UserName", new SqlParameter("@UserName", userName)) > 0;
        }

        public int Add(M_Admin model)
        {
            model.AddTime = DateTime.Now;
            return dal.Add(model);
        }

        public bool Update(M_Admin model)
        {
            return dal.Update(model);
        }

        public bool Delete(int adminId)
        {
            return dal.Delete(adminId);
        }

        /// <summary>
        /// 全部管理员
        /// </summary>
        public DataTable GetList()
        {
            return dal.GetTable(null, "[AdminId] ASC");
        }

        /// <summary>
        /// 设置管理员的独立权限组
        /// </summary>
        public void UpdatePowerId(int powerId, int adminId)
        {
            M_Admin model = dal.GetModel(adminId);
            model.PowerId = powerId;
            dal.Update(model);
        }

        /// <summary>
        /// 修改密码：原密码正确时改为新密码
        /// </summary>
        public bool UpdatePassWord(string newPassWord, string oldPassWord, string userName)
        {
            M_Admin model = GetModel(userName, oldPassWord);
            if (model == null)
                return false;
            model = dal.GetModel(model.AdminId);
            model.PassWord = Function.Encrypt(newPassWord, 1);
            return dal.Update(model);
        }

        /// <summary>
        /// 登录成功：记录登录次数、时间和 IP，写入登录 Cookie 和日志，转到后台首页（cms）或考试系统后台（exam）
        /// </summary>
        public void SetLoginState(M_Admin model, string type)
        {
            M_Admin row = dal.GetModel(model.AdminId);
            row.LoginNum++;
            row.LastLoginTime = DateTime.Now;
            row.LastLoginIp = Function.GetIp();
            dal.Update(row);

            HttpCookie cookie = new HttpCookie(CookieName);
            cookie.Values["AdminId"] = model.AdminId.ToString();
            cookie.Values["UserName"] = Function.DesEncrypt(Function.UrlEncode(model.UserName));
            cookie.Values["TrueName"] = Function.DesEncrypt(Function.UrlEncode(model.TrueName));
            cookie.Values["PassWord"] = Function.DesEncrypt(model.PassWord);
            cookie.HttpOnly = true;
            HttpContext.Current.Response.Cookies.Add(cookie);

            new B_AdminLog().Add(model.AdminId, model.UserName, "login", "登录成功");
            string folder = Param.ApplicationRootPath + "/" + Function.GetAdminFolder();
            HttpContext.Current.Response.Redirect(type == "exam" ? folder + "/exam.aspx" : folder + "/Default.aspx");
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public void ClearCookie()
        {
            HttpCookie cookie = new HttpCookie(CookieName);
            cookie.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 当前登录的管理员（按 Cookie 中的用户名和密码验证），未登录为 null
        /// </summary>
        public M_Admin GetLoginModel()
        {
            HttpContext context = HttpContext.Current;
            if (context.Items.Contains(ContextKey))
                return (M_Admin)context.Items[ContextKey];
            M_Admin model = null;
            HttpCookie cookie = context.Request.Cookies[CookieName];
            if (cookie != null)
            {
                try
                {
                    model = GetModel(Function.UrlDecode(Function.DesDecrypt(cookie.Values["UserName"])), Function.DesDecrypt(cookie.Values["PassWord"]));
                    if (model != null && model.AdminId.ToString() != cookie.Values["AdminId"])
                        model = null;
                }
                catch (FormatException) { }
                catch (System.Security.Cryptography.CryptographicException) { }
            }
            context.Items[ContextKey] = model;
            return model;
        }

        /// <summary>
        /// 未登录时转到后台登录页
        /// </summary>
        public void CheckIsLogin()
        {
            if (GetLoginModel() == null)
                HttpContext.Current.Response.Redirect(Param.ApplicationRootPath + "/" + Function.GetAdminFolder() + "/login.aspx");
        }

        /// <summary>
        /// 检查登录和所在管理员组的权限（PowerGroupStr 中的权限名）
        /// </summary>
        public void CheckIsLogin(string powerName)
        {
            CheckIsLogin();
            CheckPower(GetLoginGroup(), g => g.PowerGroupStr, powerName);
        }

        /// <summary>
        /// 检查登录和商城权限（ShopPower）
        /// </summary>
        public void CheckIsLoginForShopPower(string powerName)
        {
            CheckIsLogin();
            CheckPower(GetLoginGroup(), g => g.ShopPower, powerName);
        }

        /// <summary>
        /// 检查登录和 OA 权限（OaPower）
        /// </summary>
        public void CheckIsLoginForOAPower(string powerName)
        {
            CheckIsLogin();
            CheckPower(GetLoginGroup(), g => g.OaPower, powerName);
        }

        /// <summary>
        /// 考试系统后台：未登录时转到它的登录页；所在管理员组没有任何考试系统权限（ExamPower）时不能进入
        /// </summary>
        public void CheckExamIsLogin()
        {
            if (GetLoginModel() == null)
                HttpContext.Current.Response.Redirect(Param.ApplicationRootPath + "/" + Function.GetAdminFolder() + "/exam/login.aspx");
            M_PowerGroup group = GetLoginGroup();
            if (group == null || (!group.IsSystem && (group.ExamPower ?? "").Trim(',', ' ').Length == 0))
                Function.AdminExamMsg(0, "<li>您所在的管理员组没有考试系统的权限</li><li><a href='" + Param.ApplicationRootPath + "/" + Function.GetAdminFolder() + "/exam/logout.aspx' target='_top'>退出登录</a></li>");
        }

        /// <summary>
        /// 当前管理员的权限组：独立权限时为 PowerId，否则为所在组 GroupId
        /// </summary>
        internal M_PowerGroup GetLoginGroup()
        {
            M_Admin admin = GetLoginModel();
            if (admin == null)
                return null;
            return new B_PowerGroup().GetModel(admin.IsCustomPower ? admin.PowerId : admin.GroupId);
        }

        private static void CheckPower(M_PowerGroup group, Func<M_PowerGroup, string> powers, string powerName)
        {
            if (!B_PowerGroup.HasPower(group, powers, powerName))
                Function.AdminMsg(0, "<li>您所在的管理员组没有此项操作权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    

        /// <summary>
        /// 分页的管理员（OA 职员）：Tables[0] 为第 p 页（每页 pageSize 条，按 AdminId），Tables[1] 的第一格为总条数；where 为空或 "where ..."
        /// </summary>
        public DataSet GetList(int p, int pageSize, string where)
        {
            DataSet ds = new DataSet();
            int skip = (p < 1 ? 0 : p - 1) * pageSize;
            ds.Tables.Add(D.Conn.SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [D_Admin] " + where + " ORDER BY [AdminId] OFFSET " + skip + " ROWS FETCH NEXT " + pageSize + " ROWS ONLY"));
            ds.Tables.Add(D.Conn.SqlHelper.ExecuteTable(CommandType.Text, "SELECT COUNT(*) FROM [D_Admin] " + where));
            return ds;
        }

        /// <summary>
        /// 部门 departmentId 的管理员（OA 职员）
        /// </summary>
        public DataTable GetListForDepartment(int departmentId)
        {
            return dal.GetTable("[DepartmentId]=@DepartmentId", "[AdminId] ASC", new SqlParameter("@DepartmentId", departmentId));
        }


        /// <summary>
        /// 检查登录和权限：type 为 exam 时查考试系统权限（ExamPower，未登录转到考试后台登录页），否则同 CheckIsLogin(powerName)
        /// </summary>
        public void CheckIsLogin(string powerName, string type)
        {
            if (type != "exam")
            {
                CheckIsLogin(powerName);
                return;
            }
            CheckExamIsLogin();
            if (!B_PowerGroup.HasPower(GetLoginGroup(), g => g.ExamPower, powerName))
                Function.AdminExamMsg(0, "<li>您所在的管理员组没有此项操作权限</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
