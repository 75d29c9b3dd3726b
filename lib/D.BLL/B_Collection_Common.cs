using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using AjaxPro;

namespace D.BLL
{
    /// <summary>
    /// 采集的公共方法：取网页源码、按开始/结束代码截取、链接转换、过滤（页面为 AjaxPro 注册此类）
    /// </summary>
    public class B_Collection_Common
    {
        /// <summary>
        /// 取网页源码，coding 为网页编码（如 UTF-8、GB2312）；地址无应答或出错时返回空字符串
        /// </summary>
        public string GetHttpPage(Uri url, string coding)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 20000;
                request.UserAgent = "Mozilla/4.0 (compatible; ObriLin Collection)";
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), GetEncoding(coding)))
                    return reader.ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static Encoding GetEncoding(string coding)
        {
            try
            {
                return string.IsNullOrEmpty(coding) ? Encoding.UTF8 : Encoding.GetEncoding(coding);
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// 按地址取网页源码（页面的“重新获取内容页代码”用）；地址不合法时返回空字符串
        /// </summary>
        [AjaxMethod]
        public string GetPageCode(string url, string coding)
        {
            Uri uri;
            if (!Uri.TryCreate((url ?? "").Trim(), UriKind.Absolute, out uri))
                return string.Empty;
            return GetHttpPage(uri, coding);
        }

        /// <summary>
        /// 截取 beginCode 与 endCode 之间（不含两端）的第一段代码；找不到或开始、结束代码为空时返回空字符串
        /// </summary>
        public string GetSubstring(string code, string beginCode, string endCode)
        {
            ArrayList al = GetArray(code, beginCode, endCode, 1);
            return al.Count > 0 ? al[0].ToString() : string.Empty;
        }

        /// <summary>
        /// 截取 beginCode 与 endCode 之间（不含两端）的每一段代码
        /// </summary>
        public ArrayList GetArray(string code, string beginCode, string endCode)
        {
            return GetArray(code, beginCode, endCode, int.MaxValue);
        }

        private ArrayList GetArray(string code, string beginCode, string endCode, int max)
        {
            ArrayList al = new ArrayList();
            code = code ?? string.Empty;
            beginCode = beginCode ?? string.Empty;
            endCode = endCode ?? string.Empty;
            if (beginCode.Length == 0 || endCode.Length == 0)
                return al;
            int index = 0;
            while (al.Count < max)
            {
                int begin = code.IndexOf(beginCode, index, StringComparison.Ordinal);
                if (begin < 0)
                    break;
                begin += beginCode.Length;
                int end = code.IndexOf(endCode, begin, StringComparison.Ordinal);
                if (end < 0)
                    break;
                al.Add(code.Substring(begin, end - begin));
                index = end + endCode.Length;
            }
            return al;
        }

        /// <summary>
        /// 相对地址按 baseUrl 转为绝对地址；baseUrl 不是合法地址时原样返回
        /// </summary>
        public string ConvertToAbsluteUrl(string url, string baseUrl)
        {
            url = (url ?? string.Empty).Trim();
            Uri baseUri, result;
            if (Uri.TryCreate(url, UriKind.Absolute, out result))
                return result.ToString();
            if (Uri.TryCreate((baseUrl ?? "").Trim(), UriKind.Absolute, out baseUri) && Uri.TryCreate(baseUri, url, out result))
                return result.ToString();
            return url;
        }

        /// <summary>
        /// 链接替换：把链接中的 oldCode 换成 newCode（oldCode 为空时不换）
        /// </summary>
        public string GetReplaceLink(string url, string oldCode, string newCode)
        {
            if (string.IsNullOrEmpty(oldCode))
                return url;
            return url.Replace(oldCode, newCode ?? string.Empty);
        }

        /// <summary>
        /// 截取“下一页”等翻页地址：截得的代码含 href 时取其地址
        /// </summary>
        public string GetPageTypeCodeUrl(string code, string beginCode, string endCode)
        {
            string str = GetSubstring(code, beginCode, endCode).Trim();
            Match m = Regex.Match(str, "href\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : str;
        }

        /// <summary>
        /// 高级过滤：把 beginCode 到 endCode 之间（含两端）的每一段代码换成 replace
        /// </summary>
        public string GetReplaceCode(string code, string beginCode, string endCode, string replace)
        {
            foreach (string str in GetArray(code, beginCode, endCode))
                code = code.Replace(beginCode + str + endCode, replace ?? string.Empty);
            return code;
        }

        /// <summary>
        /// 常用过滤：type 为标签名（a、font、span、div、img、table、p 去掉标签留下文字；script、style、iframe、object 连内容去掉；html 去掉全部标签）
        /// </summary>
        public string GetFilterStr(string type, string code)
        {
            string tag = Regex.Escape((type ?? "").ToLower());
            switch (tag)
            {
                case "html":
                    return Regex.Replace(code, "<[^>]*>", string.Empty);
                case "script":
                case "style":
                case "iframe":
                case "object":
                    return Regex.Replace(code, "<" + tag + "[\\s\\S]*?</" + tag + "\\s*>|<" + tag + "[^>]*/?>", string.Empty, RegexOptions.IgnoreCase);
                default:
                    return Regex.Replace(code, "</?" + tag + "(\\s[^>]*)?/?>", string.Empty, RegexOptions.IgnoreCase);
            }
        }
        /// <summary>
        /// 列表页（或分页内容）的各页地址：pageType 0 只有 url 一页；1 从每页截取“下一页”地址依次翻页；
        /// 2 designatedUrl 中的 {$ID} 依次换成 scopeBegin 到 scopeEnd；3 urlList 每行一个地址
        /// </summary>
        public List<string> GetListPages(string url, string coding, int pageType, string pageBegin, string pageEnd, string designatedUrl, int scopeBegin, int scopeEnd, string urlList)
        {
            List<string> pages = new List<string>();
            switch (pageType)
            {
                case 1:
                    for (string next = url; next.Length > 0 && !pages.Contains(next) && pages.Count < 100; )
                    {
                        pages.Add(next);
                        Uri uri;
                        string code = Uri.TryCreate(next, UriKind.Absolute, out uri) ? GetHttpPage(uri, coding) : string.Empty;
                        string link = GetPageTypeCodeUrl(code, pageBegin, pageEnd);
                        next = link.Length == 0 ? string.Empty : ConvertToAbsluteUrl(link, next);
                    }
                    break;
                case 2:
                    int step = scopeBegin <= scopeEnd ? 1 : -1;
                    for (int i = scopeBegin; ; i += step)
                    {
                        pages.Add(designatedUrl.Replace("{$ID}", i.ToString()));
                        if (i == scopeEnd)
                            break;
                    }
                    break;
                case 3:
                    foreach (string line in (urlList ?? "").Split('\n'))
                        if (line.Trim().Length > 0)
                            pages.Add(line.Trim());
                    break;
                default:
                    pages.Add(url);
                    break;
            }
            return pages;
        }
    }
}
