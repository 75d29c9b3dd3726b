using System;
using System.Data;
using System.Data.SqlClient;
using D.BLL;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.DataType
{
    /// <summary>
    /// 第三方登录的平台（D_User.LoginType）
    /// </summary>
    public enum EnumAction
    {
        QQ = 1,
        Sina = 2,
        TaoBao = 3,
        RenRen = 4,
        DouBan = 5,
        TQQ = 6
    }
}

namespace D.OAuth
{
    /// <summary>
    /// 第三方登录后的站内登录
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 平台 type 的用户 openId 已有会员时直接登录；第一次来时按网站设置中该平台的会员模型注册一个会员（模型的默认会员组）再登录，
        /// 用户名为平台的 userName（已被占用时加序号）；然后转到 returnUrl（空时为会员中心）。flag 为原站保留的参数（都为 0）
        /// </summary>
        public void ExistsUser(int flag, string userName, string nickName, string openId, D.DataType.EnumAction type, string returnUrl)
        {
            B_User bllUser = new B_User();
            ITable<M_User> dal = new Table<M_User>("D_User", "UserId");
            M_User user = dal.GetModel("[OpenLogin]=@OpenId AND [LoginType]=@Type", new SqlParameter("@OpenId", openId ?? ""), new SqlParameter("@Type", (int)type));
            if (user == null)
                user = Register(userName, nickName, openId, (int)type);
            if (user.IsLock)
                Function.UserMsg(0, "<li>会员已被锁定</li>");
            bllUser.SetLoginStatus(user.UserId, user.UserName, user.NickName, user.PassWord, user.Email, "no");
            bllUser.UpdateLogin(DateTime.Now, Function.GetIp(), user.UserId);
            System.Web.HttpContext.Current.Response.Redirect(string.IsNullOrEmpty(returnUrl) || !Function.IsLocalUrl(returnUrl) ? Param.ApplicationRootPath + "/user/Main.aspx" : returnUrl);
        }

        private M_User Register(string userName, string nickName, string openId, int type)
        {
            M_Site site = new B_Site().GetModel();
            int[] models = { site.QQLoginUserModel, site.SinaLoginUserModel, site.TaoBaoLoginUserModel, site.RenRenLoginUserModel, site.DouBanLoginUserModel, site.TQQLoginUserModel };
            M_UserModel userModel = new B_UserModel().GetModel(type >= 1 && type <= 6 ? models[type - 1] : 1);
            B_UserGroup bllGroup = new B_UserGroup();
            M_UserGroup group = bllGroup.GetModel(userModel.UserGroupId);
            B_User bllUser = new B_User();
            string baseName = string.IsNullOrEmpty(userName) ? "user" : userName, name = baseName;
            for (int i = 1; bllUser.Exists(name); i++)
                name = baseName + i;
            M_User user = new M_User
            {
                UserName = name,
                PassWord = Function.Encrypt(Guid.NewGuid().ToString(), 1),
                NickName = Function.Encode(nickName ?? ""),
                ModelId = userModel.ModelId,
                UserGroupId = userModel.UserGroupId,
                Status = int.Parse(bllGroup.GroupPower("Status", 0, group.GroupPower)),
                LastLoginIP = Function.GetIp(),
                RegConfirm = Guid.NewGuid().ToString(),
                OpenLogin = openId,
                LoginType = type,
                UserFace = "1.gif"
            };
            user.UserId = bllUser.Add(user);
            AddUserInfo(userModel.TableName, user.UserId);
            return user;
        }

        /// <summary>
        /// 新会员在会员模型表 tableName 中的一行（只有 UserId）和默认的好友分组，同注册页
        /// </summary>
        internal static void AddUserInfo(string tableName, int userId)
        {
            if (!string.IsNullOrEmpty(tableName))
            {
                DataTable table = new DataTable();
                table.Columns.Add("FieldName");
                table.Columns.Add("FieldValue");
                table.Columns.Add("FieldData");
                table.Rows.Add("UserId", userId.ToString(), "Integer");
                new B_Model().AddInfoModel(tableName, table);
            }
            new B_UserFriend().AddFriendGroup(userId);
        }
    }
}

namespace D.OAuth
{
    /// <summary>
    /// user/oauth.aspx 的开放登录接口：以 JSON（jsonp 的数据）回答 {"status","message","return_url"}，status 100 为成功
    /// </summary>
    public class oauth
    {
        /// <summary>
        /// response_type 为 adminlogin 时：openid 为管理员用户名，response_param 为动态参数（当时的时间，与服务器相差五分钟以内），
        /// response_key 须为 MD5(openid + 管理员密码的 MD5 + response_param)，对时登录后台
        /// </summary>
        public string GetJson(string openid, string response_key, string response_type, string response_param, string return_url)
        {
            if (!string.Equals(response_type, "adminlogin", StringComparison.OrdinalIgnoreCase))
                return Json("101", "不支持的类型", return_url);
            B_Admin bllAdmin = new B_Admin();
            M_Admin admin = new Table<M_Admin>("D_Admin", "AdminId").GetModel("[UserName]=@UserName", new SqlParameter("@UserName", openid ?? ""));
            if (admin == null || admin.IsLock || !DateTime.TryParse(response_param, out DateTime time) || Math.Abs((DateTime.Now - time).TotalMinutes) > 5 || response_key != Function.Encrypt(openid + admin.PassWord + response_param, 1))
                return Json("102", "动态密钥不对", return_url);
            bllAdmin.SetLoginState(admin, "cms");
            return Json("100", "登录成功", return_url);
        }

        private static string Json(string status, string message, string returnUrl)
        {
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(new System.Collections.Generic.Dictionary<string, string> { { "status", status }, { "message", message }, { "return_url", returnUrl ?? "" } });
        }
    }
}
