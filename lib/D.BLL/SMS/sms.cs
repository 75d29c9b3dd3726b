using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SqlClient;
using System.Net;
using System.Text;
using D.BLL;
using D.Common;
using D.IDAL;
using D.Model;
using D.SQLDAL;

namespace D.SMS
{
    /// <summary>
    /// 发送短信：用 web.config 的 SmsType（1xinxicn、aliyun、qixinsantong、smsbao）选定的短信平台
    /// </summary>
    public class sms
    {
        /// <summary>
        /// 发给 tel（多个号码以英文逗号分隔），sendTime 为定时发送时间（空为立即）；成功返回空，否则为平台的错误信息
        /// </summary>
        public string Send(string tel, string content, string sendTime)
        {
            switch (ConfigurationManager.AppSettings["SmsType"])
            {
                case "1xinxicn":
                    return new xinxicn.config().Send(tel, content, sendTime);
                case "aliyun":
                    return new aliyun.config().Send(tel, content, sendTime);
                case "qixinsantong":
                    return new qixinsantong.config().Send(tel, content, sendTime);
                default:
                    return new smsbao.config().Send(tel, content, sendTime);
            }
        }
    }

    /// <summary>
    /// 一个短信平台的设置（D_SMS 中 Name 为平台名的一行）和发送；平台地址为 web.config 的 SmsUrl 加平台名
    /// </summary>
    public abstract class SmsConfig<T> where T : M_SMSConfig, new()
    {
        private ITable<T> dal = new Table<T>("D_SMS", "Id");
        private string name;

        protected SmsConfig(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// 平台的设置，未设置过时为空的设置
        /// </summary>
        public T getmodel()
        {
            T model = dal.GetModel("[Name]=@Name", new SqlParameter("@Name", name));
            return model ?? new T { Name = name };
        }

        /// <summary>
        /// 保存平台的设置
        /// </summary>
        public void setconfig(T model)
        {
            T old = dal.GetModel("[Name]=@Name", new SqlParameter("@Name", name));
            model.Name = name;
            if (old == null)
                dal.Add(model);
            else
            {
                model.Id = old.Id;
                dal.Update(model);
            }
        }

        /// <summary>
        /// 平台的接口地址
        /// </summary>
        protected string Url(string path)
        {
            return ConfigurationManager.AppSettings["SmsUrl"] + name + "/" + path;
        }

        protected string UserName { get { return Function.DecodeBase64(getmodel().UserName); } }
        protected string PassWord { get { return Function.DecodeBase64(getmodel().PassWord); } }
        protected string UserKey { get { return Function.DecodeBase64(getmodel().UserKey); } }

        /// <summary>
        /// 以 POST 发送表单，返回平台的应答；连不上时为错误信息
        /// </summary>
        protected string Post(string url, NameValueCollection data)
        {
            try
            {
                using (WebClient client = new WebClient())
                    return Encoding.UTF8.GetString(client.UploadValues(url, data));
            }
            catch (WebException ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 发送短信：成功返回空，否则为平台的错误信息
        /// </summary>
        public abstract string Send(string mobile, string content, string sendTime);
    }
}

namespace D.SMS.smsbao
{
    /// <summary>
    /// 短信宝：GET sms?u=帐号&amp;p=密码的MD5（或 ApiKey）&amp;m=号码&amp;c=内容，应答 0 为成功，其它为错误代码
    /// </summary>
    public class config : SmsConfig<m_config>
    {
        private static readonly Dictionary<string, string> Errors = new Dictionary<string, string>
        {
            { "30", "密码错误" }, { "40", "账号不存在" }, { "41", "余额不足" }, { "43", "IP地址限制" }, { "50", "内容含有敏感词" }, { "51", "手机号码不正确" }
        };

        public config() : base("smsbao") { }

        public override string Send(string mobile, string content, string sendTime)
        {
            string key = UserKey != "" ? UserKey : Function.Encrypt(PassWord, 1);
            string code = new B_Common().GetPage(Url("sms?u=" + Function.UrlEncode(UserName) + "&p=" + Function.UrlEncode(key) + "&m=" + Function.UrlEncode(mobile) + "&c=" + Function.UrlEncode(content)), Encoding.UTF8).Trim();
            if (code == "0")
                return string.Empty;
            return Errors.ContainsKey(code) ? Errors[code] : "短信发送失败：" + code;
        }
    }
}

namespace D.SMS.xinxicn
{
    /// <summary>
    /// 一信通：POST asmx/smsservice.aspx（name、pwd、mobile、content、stime、type=pt），应答 "0,发送编号,..." 为成功，否则 "代码,错误信息"
    /// </summary>
    public class config : SmsConfig<m_config>
    {
        public config() : base("1xinxicn") { }

        public override string Send(string mobile, string content, string sendTime)
        {
            string[] reply = Post(Url("asmx/smsservice.aspx"), new NameValueCollection
            {
                { "name", UserName }, { "pwd", PassWord }, { "mobile", mobile }, { "content", content }, { "stime", sendTime ?? "" }, { "sign", "" }, { "type", "pt" }, { "extno", "" }
            }).Split(',');
            return reply[0] == "0" ? string.Empty : reply[reply.Length - 1];
        }
    }
}

namespace D.SMS.qixinsantong
{
    /// <summary>
    /// 企信三通：GET sms.aspx?action=send&amp;userid=企业ID&amp;account=&amp;password=&amp;mobile=&amp;content=&amp;sendTime=，
    /// 应答 XML returnsms 的 returnstatus 为 Success 时成功，否则 message 为错误信息
    /// </summary>
    public class config : SmsConfig<m_config>
    {
        public config() : base("qixinsantong") { }

        public override string Send(string mobile, string content, string sendTime)
        {
            string xml = new B_Common().GetPage(Url("sms.aspx?action=send&userid=" + Function.UrlEncode(UserKey) + "&account=" + Function.UrlEncode(UserName) + "&password=" + Function.UrlEncode(PassWord)
                + "&mobile=" + Function.UrlEncode(mobile) + "&content=" + Function.UrlEncode(content) + "&sendTime=" + Function.UrlEncode(sendTime ?? "")), Encoding.UTF8);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (System.Xml.XmlException)
            {
                return "短信发送失败";
            }
            if (doc.SelectSingleNode("/returnsms/returnstatus")?.InnerText == "Success")
                return string.Empty;
            return doc.SelectSingleNode("/returnsms/message")?.InnerText ?? "短信发送失败";
        }
    }
}

namespace D.SMS.aliyun
{
    /// <summary>
    /// 阿里云短信：GET 签名的 SendSms 请求（帐号为 AccessKeyId，密码为 AccessKeySecret，HMAC-SHA1 签名），
    /// 内容作为模板参数 content；应答 JSON 的 Code 为 OK 时成功，否则 Message 为错误信息
    /// </summary>
    public class config : SmsConfig<m_config>
    {
        public config() : base("aliyun") { }

        public override string Send(string mobile, string content, string sendTime)
        {
            SortedDictionary<string, string> args = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "AccessKeyId", UserName }, { "Action", "SendSms" }, { "Format", "JSON" }, { "PhoneNumbers", mobile },
                { "SignatureMethod", "HMAC-SHA1" }, { "SignatureNonce", Guid.NewGuid().ToString() }, { "SignatureVersion", "1.0" },
                { "TemplateParam", new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(new Dictionary<string, string> { { "content", content } }) },
                { "Timestamp", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'") }, { "Version", "2017-05-25" }
            };
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> arg in args)
                query.Append(query.Length > 0 ? "&" : "").Append(Encode(arg.Key) + "=" + Encode(arg.Value));
            string signature;
            using (System.Security.Cryptography.HMACSHA1 hmac = new System.Security.Cryptography.HMACSHA1(Encoding.UTF8.GetBytes(PassWord + "&")))
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes("GET&%2F&" + Encode(query.ToString()))));
            string json = new B_Common().GetPage(Url("?Signature=" + Encode(signature) + "&" + query), Encoding.UTF8);
            System.Collections.IDictionary reply;
            try
            {
                reply = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<System.Collections.Hashtable>(json);
            }
            catch (ArgumentException)
            {
                return "短信发送失败";
            }
            return Convert.ToString(reply?["Code"]) == "OK" ? string.Empty : Convert.ToString(reply?["Message"]);
        }

        /// <summary>
        /// 阿里云要求的 URL 编码（RFC 3986）
        /// </summary>
        private static string Encode(string value)
        {
            return Uri.EscapeDataString(value);
        }
    }
}
