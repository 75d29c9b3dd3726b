namespace D.Common
{
    /// <summary>
    /// 提示信息的图标（Function.AdminMsg 的 flag）
    /// </summary>
    public enum MsgIcon
    {
        Error = 0,
        Success = 1
    }
}
