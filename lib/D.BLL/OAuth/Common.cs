namespace D.OAuth
{
    /// <summary>
    /// 第三方登录的公共部分（微信的页面 admin/weixin/createmenu、user/weixin 建有它的实例，不调用其成员）
    /// </summary>
    public class Common
    {
    }
}
