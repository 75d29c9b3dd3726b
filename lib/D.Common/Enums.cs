namespace D.Common
{
    /// <summary>
    /// 常用取值
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Function.Encrypt 的方式：16 位或 32 位 MD5
        /// </summary>
        public enum EncryptType
        {
            Md5By16 = 0,
            Md5By32 = 1
        }

        /// <summary>
        /// 状态：0 未通过（待认证），1 正常
        /// </summary>
        public enum BadOrGood
        {
            Bad = 0,
            Normal = 1
        }
    }
}
