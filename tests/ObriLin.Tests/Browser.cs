using System.Net;
using System.Text.RegularExpressions;

namespace ObriLin.Tests;

/// <summary>A page as a browser holds it: its address, HTML and the form's current fields.</summary>
public class Page
{
    public string Url, Html;
    public Dictionary<string, string> Fields = new();
    public bool Has(string text) => Html.Contains(text);
}

/// <summary>Drives the running site as a browser does: GET, then Web Forms postbacks with the form's fields.</summary>
public class Browser
{
    public const string Site = "http://127.0.0.1:8080/";
    public readonly CookieContainer Cookies = new();
    readonly HttpClient http;

    /// <summary>A phone's User-Agent (Function.IsMobile sends it to the phone pages).</summary>
    public const string Phone = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148";

    public Browser(string userAgent = null)
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(Site), Timeout = TimeSpan.FromMinutes(3) };
        if (userAgent != null) http.DefaultRequestHeaders.UserAgent.ParseAdd(userAgent);
    }

    /// <summary>Opens the page's link or frame whose address holds the text, as the browser resolves it.</summary>
    public Page Open(Page page, string part) =>
        Get(new Uri(new Uri(page.Url), WebUtility.HtmlDecode(Regex.Match(page.Html, "(?:href|src)=[\"'](?!javascript:)([^\"']*" + Regex.Escape(part) + "[^\"']*)").Groups[1].Value)).ToString());

    public Page Get(string url) => Read(http.GetAsync(url).Result);

    public byte[] GetBytes(string url) => http.GetByteArrayAsync(url).Result;

    public string Send(HttpRequestMessage request) => http.SendAsync(request).Result.Content.ReadAsStringAsync().Result;

    /// <summary>Posts the page's form back: a button by name (image buttons get .x/.y), or an __EVENTTARGET.</summary>
    public Page PostBack(Page page, string button = null, Dictionary<string, string> fields = null, string eventTarget = null, string eventArgument = "")
    {
        var form = new Dictionary<string, string>(page.Fields);
        foreach (var f in fields ?? new()) { if (f.Value == null) form.Remove(f.Key); else form[f.Key] = f.Value; }
        if (eventTarget != null) { form["__EVENTTARGET"] = eventTarget; form["__EVENTARGUMENT"] = eventArgument; }
        if (button != null)
        {
            if (Regex.IsMatch(page.Html, "<input[^>]*type=\"image\"[^>]*name=\"" + Regex.Escape(button) + "\"")) { form[button + ".x"] = "5"; form[button + ".y"] = "5"; }
            else form[button] = ButtonValue(page.Html, button);
        }
        var action = Regex.Match(page.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value;
        var target = new Uri(new Uri(page.Url), WebUtility.HtmlDecode(action));
        return Read(http.PostAsync(target, new FormUrlEncodedContent(form)).Result);
    }

    static string ButtonValue(string html, string name)
    {
        var m = Regex.Match(html, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>");
        var v = Regex.Match(m.Value, "value=\"([^\"]*)\"");
        return WebUtility.HtmlDecode(v.Groups[1].Value);
    }

    static Page Read(HttpResponseMessage response)
    {
        var page = new Page { Url = response.RequestMessage.RequestUri.ToString(), Html = response.Content.ReadAsStringAsync().Result };
        foreach (Match m in Regex.Matches(page.Html, "<input[^>]*>", RegexOptions.IgnoreCase))
        {
            string Attr(string a) => WebUtility.HtmlDecode(Regex.Match(m.Value, "\\s" + a + "=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value);
            var type = Attr("type").ToLower();
            var name = Attr("name");
            if (name == "" || type is "submit" or "image" or "button" or "reset" or "file") continue;
            if (type is "checkbox" or "radio") { if (Regex.IsMatch(m.Value, "\\schecked", RegexOptions.IgnoreCase)) page.Fields[name] = Attr("value") == "" ? "on" : Attr("value"); continue; }
            page.Fields[name] = Attr("value");
        }
        foreach (Match m in Regex.Matches(page.Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            page.Fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        foreach (Match m in Regex.Matches(page.Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
        {
            var options = Regex.Matches(m.Groups[2].Value, "<option([^>]*)value=\"([^\"]*)\"([^>]*)>");
            var selected = options.FirstOrDefault(o => o.Value.Contains("selected")) ?? options.FirstOrDefault();
            if (selected != null) page.Fields[m.Groups[1].Value] = WebUtility.HtmlDecode(selected.Groups[2].Value);
        }
        return page;
    }
}
