namespace D.Model
{
    /// <summary>
    /// 短信接口的设置（D_SMS，每个短信平台一行）：帐号、密码、密钥，页面以 Base64 保存
    /// </summary>
    public class M_SMSConfig
    {
        public int Id { get; set; }
        /// <summary>
        /// 短信平台：1xinxicn、aliyun、qixinsantong、smsbao
        /// </summary>
        public string Name { get; set; } = "";
        public string UserName { get; set; } = "";
        public string PassWord { get; set; } = "";
        public string UserKey { get; set; } = "";
    }
}

namespace D.SMS.xinxicn
{
    public class m_config : D.Model.M_SMSConfig { }
}

namespace D.SMS.aliyun
{
    public class m_config : D.Model.M_SMSConfig { }
}

namespace D.SMS.qixinsantong
{
    public class m_config : D.Model.M_SMSConfig { }
}

namespace D.SMS.smsbao
{
    public class m_config : D.Model.M_SMSConfig { }
}
