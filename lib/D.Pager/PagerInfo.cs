namespace D.Pager
{
    /// <summary>
    /// 分页程序集 D.Pager 的命名空间：列表页只 using 它，分页由 D.Common.Pager 与 AspNetPager 控件完成
    /// </summary>
    public static class PagerInfo
    {
    }
}
