namespace D.Common
{
    /// <summary>
    /// 提示信息的类型（Function.AdminMsg 的 flag）
    /// </summary>
    public enum MessageModel
    {
        error = 0,
        success = 1
    }

    /// <summary>
    /// 提示信息
    /// </summary>
    public class Msg
    {
        /// <summary>
        /// 提示信息的类型（Function.AdminMsg 的 flag）
        /// </summary>
        public enum Type
        {
            Error = 0,
            Ok = 1
        }
    }
}
