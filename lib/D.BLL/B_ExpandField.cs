namespace D.BLL
{
    /// <summary>
    /// 扩展字段（其成员由所属模块补上）
    /// </summary>
    public class B_ExpandField
    {
    }
}
