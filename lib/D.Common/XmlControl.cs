using System;
using System.IO;
using System.Xml;

namespace D.Common
{
    /// <summary>
    /// 读写一个 XML 配置文件（如 config/api_discuz.config）：节点用 XPath 指定，如 "Api/Url"
    /// </summary>
    public class XmlControl : IDisposable
    {
        private readonly string path;
        private XmlDocument doc = new XmlDocument();

        public XmlControl(string path)
        {
            this.path = path;
            doc.Load(path);
        }

        public string GetText(string xpath)
        {
            XmlNode node = doc.SelectSingleNode(xpath);
            return node == null ? string.Empty : node.InnerText;
        }

        public void Update(string xpath, string value)
        {
            doc.SelectSingleNode(xpath).InnerText = value;
        }

        public void Save()
        {
            doc.Save(path);
        }

        public void Dispose()
        {
            doc = null;
        }
    }
}
