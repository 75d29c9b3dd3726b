namespace D.DBUtility
{
    /// <summary>
    /// 页面以 using D.DBUtility 引用的命名空间（数据库帮助类见 D.Conn.SqlHelper、OutSqlHelper）；其中的类由用到它的模块补上
    /// </summary>
    public static class DBUtility
    {
    }
}
