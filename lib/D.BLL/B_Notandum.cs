namespace D.BLL
{
    /// <summary>
    /// 备忘录（后台头部的提醒用 AjaxPro 调用）（其成员由所属模块补上）
    /// </summary>
    public class B_Notandum
    {
    }
}
