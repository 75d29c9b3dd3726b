namespace D.Common
{
    /// <summary>
    /// 提示页（Function.AdminMsg / UserMsg）的类型
    /// </summary>
    public static class Tips
    {
        public const int Error = 0;
        public const int Success = 1;
    }
}
