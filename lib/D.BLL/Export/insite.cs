namespace D.Export
{
    /// <summary>
    /// 网站导入（其成员由网站导入导出模块补上）
    /// </summary>
    public class insite
    {
    }
}
