namespace ObriLin.COM
{
    /// <summary>
    /// 原站 ObriLin.COM 组件的命名空间：页面只 using 它，不用其中的类型
    /// </summary>
    public static class ComInfo
    {
    }
}
