namespace D.SMS
{
    /// <summary>
    /// 原站 D.SMS（短信）的命名空间：投票页只 using 它，不用其中的类型；短信由微信、短信模块补上
    /// </summary>
    public static class SMSInfo
    {
    }
}
