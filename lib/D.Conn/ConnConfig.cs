using System;
using System.IO;
using System.Web;
using System.Xml;

namespace D.Conn
{
    /// <summary>
    /// 数据库连接配置：网站根目录下的 D.Conn.config
    /// appSettings 依次为 ConnectionString、UserDatabase、OpenUserDatabase、BackUpTime
    /// </summary>
    public static class ConnConfig
    {
        private static readonly string[] Keys = { "ConnectionString", "UserDatabase", "OpenUserDatabase", "BackUpTime" };

        public static string FilePath
        {
            get { return Path.Combine(HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory, "D.Conn.config"); }
        }

        public static string Get(string key)
        {
            if (!File.Exists(FilePath))
                return string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);
            XmlElement node = (XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']");
            return node == null ? string.Empty : node.GetAttribute("value");
        }

        public static void Set(string key, string value)
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(FilePath))
                doc.Load(FilePath);
            else
            {
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement settings = doc.CreateElement("appSettings");
                doc.AppendChild(doc.CreateElement("configuration")).AppendChild(settings);
                foreach (string k in Keys)
                {
                    XmlElement add = doc.CreateElement("add");
                    add.SetAttribute("key", k);
                    add.SetAttribute("value", "");
                    settings.AppendChild(add);
                }
            }
            ((XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']")).SetAttribute("value", value);
            doc.Save(FilePath);
        }
    }
}
