namespace D.OA
{
    /// <summary>
    /// 原站 D.OA 的命名空间：升级页面只 using 它，不用其中的类型
    /// </summary>
    public static class OAInfo
    {
    }
}
