using System.Configuration;
using System.Web;
using D.Conn;

namespace D.Common
{
    /// <summary>
    /// 网站参数：路径、配置目录、数据库连接
    /// </summary>
    public class Param
    {
        /// <summary>
        /// 网站的虚拟根路径，根目录时为空字符串
        /// </summary>
        public static string ApplicationRootPath
        {
            get { return (HttpRuntime.AppDomainAppVirtualPath ?? "").TrimEnd('/'); }
        }

        /// <summary>
        /// 网站根目录的物理路径（不含结尾的分隔符）
        /// </summary>
        public static string SiteRootPath
        {
            get { return HttpRuntime.AppDomainAppPath.TrimEnd('/', '\\'); }
        }

        /// <summary>
        /// 配置目录（web.config 的 ConfigDir）
        /// </summary>
        public static string ConfDir
        {
            get { return ConfigurationManager.AppSettings["ConfigDir"]; }
        }

        public static string GetConn()
        {
            return ConnConfig.Get("ConnectionString");
        }

        public static void SetConn(string connStr)
        {
            ConnConfig.Set("ConnectionString", connStr);
        }

        /// <summary>
        /// 数据访问层（PowerGroup 等按它去掉不适用的权限）
        /// </summary>
        public static string Path
        {
            get { return "D.SQLDAL"; }
        }

        /// <summary>
        /// 子站点方式（web.config 的 ChildDomain）：0 不启用，1 按内容模型分站，2 独立分站
        /// </summary>
        public static int ChildDomain
        {
            get
            {
                int value;
                int.TryParse(ConfigurationManager.AppSettings["ChildDomain"], out value);
                return value;
            }
        }

        /// <summary>
        /// 管理员认证码（web.config 的 VerifyCode），网站设置开启认证码时登录后台要输入
        /// </summary>
        public static string GetVerifyCode()
        {
            return ConfigurationManager.AppSettings["VerifyCode"] ?? string.Empty;
        }

        private static string VerFile
        {
            get { return System.IO.Path.Combine(SiteRootPath, ConfDir ?? "config", "version.config"); }
        }

        /// <summary>
        /// 程序的当前版本（配置目录的 version.config，在线升级后改写）
        /// </summary>
        public static string GetVer()
        {
            return System.IO.File.Exists(VerFile) ? System.IO.File.ReadAllText(VerFile).Trim() : "7.1.0";
        }

        public static void SetVer(string ver)
        {
            System.IO.File.WriteAllText(VerFile, ver);
        }

        /// <summary>
        /// 会员是否用另一个数据库（D.Conn.config 的 OpenUserDatabase 为 True）
        /// </summary>
        public static bool OpenUserDatabase
        {
            get { return ConnConfig.Get("OpenUserDatabase") == "True"; }
        }

        /// <summary>
        /// 会员数据库的连接（D.Conn.config 的 UserDatabase）
        /// </summary>
        public static string GetUserDatabase()
        {
            return ConnConfig.Get("UserDatabase");
        }
    }
}
