/*
 * Reads return_url, openid, response_type, response_param and response_key from the query string
 * and passes them to GetJson, whose string result drives the response. For the adminlogin type the
 * result is parsed as JSON, and the page either redirects to a return URL or shows the message
 * through UserMsg. Every other type writes the string back unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_oauth : System.Web.UI.Page
{
    D.OAuth.oauth o = new D.OAuth.oauth();
    private string return_url = string.Empty;
    private string openid = string.Empty;
    private string response_type = string.Empty;
    private string response_param = string.Empty;
    private string response_key = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        // 获取URL
        return_url = Request.QueryString["return_url"];
        // 获取openid
        openid = Request.QueryString["openid"];
        // 获取传值类型
        response_type = Request.QueryString["response_type"];
        // 获取传值
        response_param = Request.QueryString["response_param"];
        // 获取动态密钥
        response_key = Request.QueryString["response_key"];
        // 获取jsonp返回的数据
        string jsoncallback = o.GetJson(openid, response_key, response_type, response_param, return_url);
        string status = string.Empty;
        string message = string.Empty;

        switch (response_type.ToLower())
        {
            case "adminlogin":
                // Wrapping the string in brackets lets one object, or several comma-separated
                // objects, parse as a single JArray; the status and message of the last element
                // are the ones kept.
                Newtonsoft.Json.Linq.JArray jo = (Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.JsonConvert.DeserializeObject("[" + jsoncallback + "]");
                for (int i = 0; i < jo.Count; i++)
                {
                    Newtonsoft.Json.Linq.JObject jsonObject = (Newtonsoft.Json.Linq.JObject)jo[i];
                    status = jsonObject["status"].ToString();
                    message = jsonObject["message"].ToString();
                    try
                    {
                        // A missing return_url key keeps the query-string value: the JObject
                        // indexer returns null, so ToString throws into the empty catch.
                        return_url = jsonObject["return_url"].ToString();
                    }
                    catch
                    {
                    }
                }
                // Only status "100" redirects; any other value, such as "101", shows the message
                // instead.
                if (status.Equals("100"))
                {
                    Response.Redirect(return_url);
                }
                else
                {
                    D.Common.Function.UserMsg(0, "<li>" + message + "</li><li><a href='/'>返回首页</a> <a href='javascript:' onclick='window.close()'>关闭本页</a></li>");
                }
                break;
            default:
                Response.Write(jsoncallback);
                break;
        }
    }
}
