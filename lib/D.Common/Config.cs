namespace D.Config
{
    /// <summary>
    /// 原站 D.Config 的命名空间：采集页面只 using 它，不用其中的类型
    /// </summary>
    public static class ConfigInfo
    {
    }
}
