namespace D.BLL
{
    /// <summary>
    /// 汉字转拼音（页面为 AjaxPro 注册此类；其 [AjaxMethod] 成员由用到它的页面补上）
    /// </summary>
    public class B_CHS2PinYin
    {
    }
}
