namespace D.Model.HtmlNodes
{
    /// <summary>
    /// 原站 D.Model.HtmlNodes 的命名空间：考试后台的 info 页只 using 它，不用其中的类型
    /// </summary>
    public static class HtmlNodesInfo
    {
    }
}
