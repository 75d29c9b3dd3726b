using D.URLRewriter;

namespace D.BLL
{
    /// <summary>
    /// URL 重写（规则文件见 D.URLRewriter.RewriterConfiguration）
    /// </summary>
    public class B_URLRewriter
    {
        /// <summary>
        /// 规则文件修改后清除缓存的规则，下一个请求按新规则重写
        /// </summary>
        public void ClearCache()
        {
            RewriterConfiguration.ClearCache();
        }
    }
}
