namespace D.Shop.BLL
{
    /// <summary>
    /// 商城公共操作（后台头部的提醒用 AjaxPro 调用；其成员由商城模块补上）
    /// </summary>
    public class B_Common
    {
    }
}
