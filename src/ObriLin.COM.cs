namespace ObriLin.COM
{
    /// <summary>
    /// ObriLin.COM：原网站项目的命名空间，页面仍 using 它
    /// </summary>
    public static class WebApplication
    {
    }
}
