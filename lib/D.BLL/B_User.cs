using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using D.Common;
using D.Conn;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.BLL
{
    /// <summary>
    /// 会员（D_User）：注册、登录（Cookie ObriLinUser，保存会员 Id、用户名和密码的 MD5）、登录错误锁定、会员资料
    /// </summary>
    public class B_User
    {
        private ITable<M_User> dal = new Table<M_User>("D_User", "UserId");
        private const string CookieName = "ObriLinUser";
        private const string ContextKey = "ObriLin.LoginUser";

        /// <summary>
        /// 当前登录的会员（按 Cookie 中的会员 Id、用户名和密码验证，锁定的不算），未登录为 null
        /// </summary>
        public M_User GetLoginModel()
        {
            HttpContext context = HttpContext.Current;
            if (context.Items.Contains(ContextKey))
                return (M_User)context.Items[ContextKey];
            M_User model = null;
            HttpCookie cookie = context.Request.Cookies[CookieName];
            if (cookie != null)
            {
                try
                {
                    int userId;
                    int.TryParse(cookie.Values["UserId"], out userId);
                    model = dal.GetModel(userId);
                    if (model != null && (model.IsLock || model.UserName != Function.UrlDecode(Function.DesDecrypt(cookie.Values["UserName"])) || model.PassWord != Function.DesDecrypt(cookie.Values["PassWord"])))
                        model = null;
                }
                catch (FormatException) { model = null; }
                catch (System.Security.Cryptography.CryptographicException) { model = null; }
            }
            context.Items[ContextKey] = model;
            return model;
        }

        /// <summary>
        /// 是否有会员登录
        /// </summary>
        public bool IsLogin()
        {
            return GetLoginModel() != null;
        }

        /// <summary>
        /// 未登录时转到会员登录页（登录后回到本页）
        /// </summary>
        public void CheckIsLogin()
        {
            if (!IsLogin())
                HttpContext.Current.Response.Redirect(Param.ApplicationRootPath + "/user/login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.RawUrl));
        }

        /// <summary>
        /// 手机页面：未登录时转到手机登录页
        /// </summary>
        public void CheckIsLoginToMobile()
        {
            if (!IsLogin())
                HttpContext.Current.Response.Redirect(Param.ApplicationRootPath + "/user/m/login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(HttpContext.Current.Request.RawUrl));
        }

        /// <summary>
        /// 登录：用户名和密码（页面脚本已做 MD5）正确返回会员 Id，否则 0；在禁止登录时间内的也返回 0
        /// </summary>
        public int Login(string userName, string passWord)
        {
            M_User model = dal.GetModel("[UserName]=@UserName AND [PassWord]=@PassWord", new SqlParameter("@UserName", userName ?? ""), new SqlParameter("@PassWord", (passWord ?? "").ToLower()));
            if (model == null || model.ErrorTime > DateTime.Now)
                return 0;
            return model.UserId;
        }

        /// <summary>
        /// 登录（明文密码，整合论坛时页面不做 MD5）
        /// </summary>
        public int LoginToMingWen(string userName, string passWord)
        {
            return Login(userName, Function.Encrypt(passWord ?? "", 1));
        }

        /// <summary>
        /// 登录成功：写入登录 Cookie；cookieTime 为保存时间 oneday、onemonth、oneyear，"no" 为关闭浏览器即失效
        /// </summary>
        public void SetLoginStatus(int userId, string userName, string nickName, string passWord, string email, string cookieTime)
        {
            HttpCookie cookie = new HttpCookie(CookieName);
            cookie.Values["UserId"] = userId.ToString();
            cookie.Values["UserName"] = Function.DesEncrypt(Function.UrlEncode(userName));
            cookie.Values["NickName"] = Function.UrlEncode(nickName);
            cookie.Values["PassWord"] = Function.DesEncrypt(passWord.ToLower());
            cookie.Values["Email"] = Function.UrlEncode(email);
            cookie.HttpOnly = true;
            if (cookieTime == "oneday")
                cookie.Expires = DateTime.Now.AddDays(1);
            else if (cookieTime == "onemonth")
                cookie.Expires = DateTime.Now.AddMonths(1);
            else if (cookieTime == "oneyear")
                cookie.Expires = DateTime.Now.AddYears(1);
            HttpContext.Current.Response.Cookies.Add(cookie);
            HttpContext.Current.Items.Remove(ContextKey);
        }

        /// <summary>
        /// 登录成功（明文密码）：Cookie 中保存它的 MD5
        /// </summary>
        public void SetLoginStatusToMingWen(int userId, string userName, string nickName, string passWord, string email, string cookieTime)
        {
            SetLoginStatus(userId, userName, nickName, Function.Encrypt(passWord, 1), email, cookieTime);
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
        /// 登录成功后记录登录时间、IP 和次数，清除登录错误次数
        /// </summary>
        public void UpdateLogin(DateTime time, string ip, int userId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [LastLoginTime]=@Time,[LastLoginIP]=@Ip,[LoginNum]=[LoginNum]+1,[ErrorNum]=0 WHERE [UserId]=@UserId",
                new SqlParameter("@Time", time), new SqlParameter("@Ip", ip ?? ""), new SqlParameter("@UserId", userId));
        }

        /// <summary>
        /// 登录错误次数加 1
        /// </summary>
        public void ErrorNum(string userName)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [ErrorNum]=[ErrorNum]+1 WHERE [UserName]=@UserName", new SqlParameter("@UserName", userName));
        }

        /// <summary>
        /// 错误次数用完：禁止登录到 time，错误次数从头计
        /// </summary>
        public void ErrorTime(DateTime time, int userId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [ErrorTime]=@Time,[ErrorNum]=0 WHERE [UserId]=@UserId", new SqlParameter("@Time", time), new SqlParameter("@UserId", userId));
        }

        public M_User GetModel(int userId)
        {
            return dal.GetModel(userId);
        }

        /// <summary>
        /// 按用户名取会员，没有时为 null
        /// </summary>
        public M_User GetModel(string userName)
        {
            return dal.GetModel("[UserName]=@UserName", new SqlParameter("@UserName", userName ?? ""));
        }

        /// <summary>
        /// 添加会员，返回会员 Id
        /// </summary>
        public int Add(M_User model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 用户名是否已注册
        /// </summary>
        public bool Exists(string userName)
        {
            return dal.Count("[UserName]=@UserName", new SqlParameter("@UserName", userName ?? "")) > 0;
        }

        /// <summary>
        /// 电子邮件是否已被使用
        /// </summary>
        public bool ExistsEmail(string email)
        {
            return dal.Count("[Email]=@Email", new SqlParameter("@Email", email ?? "")) > 0;
        }

        /// <summary>
        /// 增加积分和点数（可为负数）
        /// </summary>
        public void AddIntegral(int integral, decimal point, int userId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [Integral]=[Integral]+@Integral,[Point]=[Point]+@Point WHERE [UserId]=@UserId",
                new SqlParameter("@Integral", integral), new SqlParameter("@Point", point), new SqlParameter("@UserId", userId));
        }

        /// <summary>
        /// 前台登录框（common/Login/V.aspx、Login_H.aspx 的脚本）登录：会员设置要求时核对 common/logincode.aspx 的验证码；
        /// 密码错误时计错误次数，次数用完禁止登录 EnjoinTime 分钟（同 user/login.aspx）。成功返回空串，否则返回提示
        /// </summary>
        [AjaxPro.AjaxMethod]
        public string AjaxLogin(string userName, string passWord, string code)
        {
            HttpContext context = HttpContext.Current;
            M_SiteUser siteUser = new B_SiteUser().GetModel();
            if (siteUser.IsLoginVer && (context.Session["LoginCode"] == null || context.Session["LoginCode"].ToString() != Function.Encrypt((code ?? "").Trim().ToLower(), 0)))
                return "验证码输入错误";
            context.Session.Remove("LoginCode");
            bool mingWen = new B_Site().GetModel().IsBbsLogin;
            int userId = mingWen ? LoginToMingWen(userName, passWord) : Login(userName, passWord);
            M_User model = userId == 0 ? GetModel(userName) : GetModel(userId);
            if (model != null && model.ErrorTime > DateTime.Now)
                return "您已经登录错误 " + siteUser.LoginErrorNum + " 次，将被禁止登录 " + siteUser.EnjoinTime + " 分钟";
            if (userId == 0)
            {
                if (model != null && model.ErrorNum < siteUser.LoginErrorNum - 1)
                    ErrorNum(userName);
                else if (model != null)
                    ErrorTime(DateTime.Now.AddMinutes(siteUser.EnjoinTime), model.UserId);
                new B_UserLog().Add(0, userName, "Login", "登录失败:用户名:" + userName, 0);
                return "登录失败，请检测用户名和密码";
            }
            if (model.IsLock)
                return "您的账号已被锁定，不能登录";
            if (model.Status == (int)Enums.BadOrGood.Bad)
                return "您的账户还未通过认证，不能登录";
            UpdateLogin(DateTime.Now, context.Request.UserHostAddress, userId);
            new B_UserLog().Add(userId, userName, "Login", "登录成功", 0);
            if (mingWen)
                SetLoginStatusToMingWen(userId, model.UserName, model.NickName, passWord, model.Email, "no");
            else
                SetLoginStatus(userId, model.UserName, model.NickName, passWord, model.Email, "no");
            return string.Empty;
        }

        /// <summary>
        /// 会员中心的样式表：会员组设置了会员中心框架（UserIframe）且它有样式时用它的，否则为 css/css.css（相对 user/）
        /// </summary>
        public static string GetCssName(M_User user)
        {
            if (user != null)
            {
                B_UserGroup bllUserGroup = new B_UserGroup();
                M_UserGroup group = bllUserGroup.GetModel(user.UserGroupId);
                int iframeId;
                if (group != null && int.TryParse(bllUserGroup.GroupPower("UserIframe", 0, group.GroupPower), out iframeId) && iframeId > 0)
                {
                    string css = new B_UserIframe().GetModel(iframeId).CssName;
                    if (css.Length > 0)
                        return css;
                }
            }
            return "css/css.css";
        }

        /// <summary>
        /// 修改密码（新旧密码都为 MD5），旧密码不对时不改
        /// </summary>
        public void ResetPassWord(string newPassWord, int userId, string userName, string oldPassWord)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [PassWord]=@New WHERE [UserId]=@UserId AND [UserName]=@UserName AND [PassWord]=@Old",
                new SqlParameter("@New", newPassWord), new SqlParameter("@UserId", userId), new SqlParameter("@UserName", userName ?? ""), new SqlParameter("@Old", oldPassWord ?? ""));
        }

        /// <summary>
        /// 修改昵称，密码（MD5）不对时不改
        /// </summary>
        public void ResetNickName(string nickName, int userId, string passWord)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [NickName]=@NickName WHERE [UserId]=@UserId AND [PassWord]=@PassWord",
                new SqlParameter("@NickName", nickName ?? ""), new SqlParameter("@UserId", userId), new SqlParameter("@PassWord", passWord ?? ""));
        }

        /// <summary>
        /// 修改密码提示问题和答案（答案为 MD5），密码（MD5）不对时不改
        /// </summary>
        public void ResetQuestion(string question, string answer, int userId, string userName, string passWord)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [Question]=@Question,[Answer]=@Answer WHERE [UserId]=@UserId AND [UserName]=@UserName AND [PassWord]=@PassWord",
                new SqlParameter("@Question", question ?? ""), new SqlParameter("@Answer", answer ?? ""), new SqlParameter("@UserId", userId), new SqlParameter("@UserName", userName ?? ""), new SqlParameter("@PassWord", passWord ?? ""));
        }

        /// <summary>
        /// 修改头像
        /// </summary>
        public void UpdateUserFace(int userId, string userFace)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [UserFace]=@UserFace WHERE [UserId]=@UserId", new SqlParameter("@UserFace", userFace ?? ""), new SqlParameter("@UserId", userId));
        }

        /// <summary>
        /// 删除会员，连同他在会员模型表（D_User_*）中的资料
        /// </summary>
        public bool Delete(int userId)
        {
            M_User model = dal.GetModel(userId);
            if (model == null)
                return false;
            M_UserModel userModel = new B_UserModel().GetModel(model.ModelId);
            if (userModel != null && userModel.TableName.Length > 0)
                SqlHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM [" + userModel.TableName.Replace("]", "]]") + "] WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId));
            return dal.Delete(userId);
        }

        /// <summary>
        /// 后台修改会员资料（密码、答案为 MD5）；oldPassWord、userName 为修改前的密码和用户名，不符时不改
        /// </summary>
        public bool Update(string passWord, string question, string answer, string nickName, string email, string mobile, int userGroupId, int userId, string oldPassWord, string userName)
        {
            return SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [PassWord]=@PassWord,[Question]=@Question,[Answer]=@Answer,[NickName]=@NickName,[Email]=@Email,[Mobile]=@Mobile,[UserGroupId]=@UserGroupId WHERE [UserId]=@UserId AND [UserName]=@UserName AND [PassWord]=@Old",
                new SqlParameter("@PassWord", passWord ?? ""), new SqlParameter("@Question", question ?? ""), new SqlParameter("@Answer", answer ?? ""), new SqlParameter("@NickName", nickName ?? ""),
                new SqlParameter("@Email", email ?? ""), new SqlParameter("@Mobile", mobile ?? ""), new SqlParameter("@UserGroupId", userGroupId), new SqlParameter("@UserId", userId),
                new SqlParameter("@UserName", userName ?? ""), new SqlParameter("@Old", oldPassWord ?? "")) > 0;
        }

        /// <summary>
        /// 会员的全部资料：D_User 的一行，加上他在会员模型表中的字段（同名的以模型表的为准）；会员不存在时为 null
        /// </summary>
        public DataRow GetUserAllInfo(int userId)
        {
            DataTable dt = dal.GetTable("[UserId]=@UserId", null, new SqlParameter("@UserId", userId));
            if (dt.Rows.Count == 0)
                return null;
            M_UserModel userModel = new B_UserModel().GetModel(Convert.ToInt32(dt.Rows[0]["ModelId"]));
            if (userModel != null && userModel.TableName.Length > 0)
            {
                DataTable info = SqlHelper.ExecuteTable(CommandType.Text, "SELECT * FROM [" + userModel.TableName.Replace("]", "]]") + "] WHERE [UserId]=@UserId", new SqlParameter("@UserId", userId));
                foreach (DataColumn col in info.Columns)
                {
                    if (!dt.Columns.Contains(col.ColumnName))
                        dt.Columns.Add(col.ColumnName, col.DataType);
                    if (info.Rows.Count > 0 && col.ColumnName != "UserId")
                        dt.Rows[0][col.ColumnName] = info.Rows[0][col];
                }
            }
            return dt.Rows[0];
        }

        /// <summary>
        /// 使用模型表 tableName 的会员模型的全部会员（D_User 的行），新注册的在前
        /// </summary>
        public DataTable GetAllUser(string tableName)
        {
            return SqlHelper.ExecuteTable(CommandType.Text, "SELECT u.* FROM [D_User] u INNER JOIN [D_UserModel] m ON u.[ModelId]=m.[ModelId] WHERE m.[TableName]=@TableName ORDER BY u.[UserId] DESC", new SqlParameter("@TableName", tableName ?? ""));
        }

        /// <summary>
        /// 会员组中的会员数
        /// </summary>
        public int GetUserGroupNum(int userGroupId)
        {
            return dal.Count("[UserGroupId]=@UserGroupId", new SqlParameter("@UserGroupId", userGroupId));
        }

        /// <summary>
        /// 设置会员的积分、点数、资金和有效期（兑换、充值后的新值）
        /// </summary>
        public void SetAccount(int integral, decimal point, decimal money, DateTime expire, int userId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [Integral]=@Integral,[Point]=@Point,[Money]=@Money,[Expire]=@Expire WHERE [UserId]=@UserId",
                new SqlParameter("@Integral", integral), new SqlParameter("@Point", point), new SqlParameter("@Money", money), new SqlParameter("@Expire", expire), new SqlParameter("@UserId", userId));
        }

        /// <summary>
        /// 会员的资金（Money）加 money（负数为扣除），商城余额支付、在线充值用
        /// </summary>
        public void AddMoney(decimal money, int userId)
        {
            SqlHelper.ExecuteNonQuery(CommandType.Text, "UPDATE [D_User] SET [Money]=[Money]+@Money WHERE [UserId]=@UserId",
                new SqlParameter("@Money", money), new SqlParameter("@UserId", userId));
        }

        /// <summary>
        /// OpenId（第三方登录的 OpenLogin）绑定的会员，没有时为 null
        /// </summary>
        public M_User GetModelByOpenLogin(string openLogin)
        {
            return string.IsNullOrEmpty(openLogin) ? null : dal.GetModel("[OpenLogin]=@OpenLogin", new SqlParameter("@OpenLogin", openLogin));
        }

        /// <summary>
        /// 会员的各级上级（推广人 ParentId，上级的上级……）的 Id，逗号分隔，近的在前；withSelf 时会员自己在最前；没有时为 "0"
        /// </summary>
        public string GetParentUserId(int userId, bool withSelf)
        {
            System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
            if (withSelf)
                ids.Add(userId.ToString());
            M_User user = GetModel(userId);
            while (user != null && user.ParentId > 0 && !ids.Contains(user.ParentId.ToString()) && user.ParentId != userId)
            {
                ids.Add(user.ParentId.ToString());
                user = GetModel(user.ParentId);
            }
            return ids.Count == 0 ? "0" : string.Join(",", ids);
        }
    }
}
