namespace D.BLL
{
    /// <summary>
    /// 表单信息（其成员由所属模块补上）
    /// </summary>
    public class B_FormInfo
    {
    }
}
