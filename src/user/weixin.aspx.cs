/*
 * Handles the messaging platform's callbacks and browser visits on one page. Page_Load reads the
 * query-string values and, if the signature checks out, the posted XML event, then routes the
 * request. An echoStr request goes to InterfaceTest. A getcode request creates a user from the
 * OAuth code and redirects. A posted event with a sender id registers that user, with any id taken
 * from a qrscene_ EventKey. Any other request starts an authorization redirect.
 */
using System;
using System.Text;
using System.IO;
using System.Web;
using System.Security.Cryptography;

public partial class user_weixin : System.Web.UI.Page
{
    D.BLL.B_Site bllSite = new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    D.BLL.B_WeiXin bllweixin = new D.BLL.B_WeiXin();
    D.Model.M_WeiXin modelweixin = new D.Model.M_WeiXin();
    D.OAuth.WeiXin.Helper h = new D.OAuth.WeiXin.Helper();
    D.OAuth.Common c = new D.OAuth.Common();
    string echoString = string.Empty;
    string getcode = string.Empty;
    string getreurl = string.Empty;
    string OpenId = string.Empty;
    string Event = string.Empty;
    string EventKey = string.Empty;
    private int UserId;
    private int getuserid;
    string postString = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loaded first because CheckSignature and InterfaceTest both read its token.
        modelweixin = bllweixin.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["echoStr"]))
        {
            try
            {
                echoString = Request.QueryString["echoStr"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["getcode"]))
        {
            try
            {
                getcode = Request.QueryString["getcode"];
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["getuserid"]))
        {
            try
            {
                // A non-numeric getuserid is swallowed and leaves getuserid at 0.
                getuserid = int.Parse(Request.QueryString["getuserid"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["getreurl"]))
        {
            try
            {
                getreurl = Request.QueryString["getreurl"];
            }
            catch { }
        }
        // The body is read only when the signature matches. Otherwise OpenId, Event and EventKey
        // stay empty, both switches below do nothing, and the request falls through to the later
        // branches.
        if (CheckSignature())
        try
        {
            postString = ProcessRequest();//获取微信服务器XML文本信息UTF-8
            OpenId = h.HandleXML(postString, "FromUserName");
            Event = h.HandleXML(postString, "Event");
            EventKey = h.HandleXML(postString, "EventKey");
        }
        catch { }

        switch (Event)
        {
            case "subscribe":
                h.SendTextMessage(OpenId, modelweixin.welcome);
                break;
            case "unsubscribe"://取关了 
                break;
            default:
                break;
        }
        switch (EventKey)
        {
            case "V1001_HaiBao":
                h.SendHaiBao(OpenId);
                break;
            default:
                // Example: EventKey "qrscene_42" splits on '_' into "qrscene" and "42", so UserId
                // becomes 42 and is later passed to AddUser.
                if (EventKey.StartsWith("qrscene_"))
                {
                    UserId = int.Parse(h.HandleXML(postString, "EventKey").Split('_')[1]);
                }
                break;
        }
        // Precedence: echo verification first, then the return with getcode, then a posted event
        // with a sender, and finally the authorization redirect.
        if (echoString.Length > 0)
        {
            InterfaceTest();
        }
        else
        {
            if (getcode.Length > 0)
            {
                string code = Request.QueryString["code"];
                h.CreateUser(code, getuserid);
                // getreurl is followed only when IsLocalUrl accepts it; otherwise the browser goes
                // to the site root.
                if (getreurl.Length > 0 && D.Common.Function.IsLocalUrl(getreurl))
                {
                    Response.Redirect(getreurl);
                }
                else
                {
                    Response.Redirect("/");
                }
            }
            else
            {
                //判断打开openid
                if (OpenId.Length > 0)
                {
                    string AccessToken = h.GetAccessToken();
                    //获取用户资料---------带userid参数
                    D.OAuth.WeiXin.User u = new D.OAuth.WeiXin.User();
                    u = h.GetUserForErWeiMa(AccessToken, OpenId);
                    h.AddUser(u, UserId);
                }
                else
                {
                    // With no OpenId, the visitor is sent to authorize with the snsapi_userinfo
                    // scope, and getuserid and getreurl are handed along.
                    h.Redirect("snsapi_userinfo", getuserid, getreurl);
                }
            }
        }
    }
    //微信对接基础认证
    public void InterfaceTest()
    {
        string token = modelweixin.token;
        // Without a configured token nothing is echoed, so the verification request gets an empty
        // response.
        if (string.IsNullOrEmpty(token))
        {
            return;
        }
        string echoStr = Request.QueryString["echoStr"];
        string signature = Request.QueryString["signature"];
        string timestamp = Request.QueryString["timestamp"];
        string nonce = Request.QueryString["nonce"];
        if (!string.IsNullOrEmpty(echoStr) && CheckSignature())
        {
            // The echo is written only after the signature matches, and Response.End stops any
            // further page output.
            Response.Write(HttpUtility.HtmlEncode(echoStr));
            Response.End();
        }
    }

    private bool CheckSignature()
    {
        string token = modelweixin.token;
        string signature = Request.QueryString["signature"];
        string timestamp = Request.QueryString["timestamp"];
        string nonce = Request.QueryString["nonce"];
        // An empty timestamp or nonce is allowed but a missing one is not. An empty token or
        // signature rejects the request.
        if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(signature) || timestamp == null || nonce == null)
        {
            return false;
        }
        string[] arr = { token, timestamp, nonce };
        // Sorting makes the joined string independent of parameter order: token "b", timestamp "a"
        // and nonce "c" are hashed as "abc".
        Array.Sort(arr, string.CompareOrdinal);
        using (SHA1 sha1 = SHA1.Create())
        {
            byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(string.Concat(arr)));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                // "x2" gives two lowercase hex digits per byte, 40 characters for SHA-1's 20
                // bytes. The comparison ignores case, so an uppercase signature matches too.
                sb.Append(b.ToString("x2"));
            }
            return string.Equals(sb.ToString(), signature, StringComparison.OrdinalIgnoreCase);
        }
    }

    //获得微信返回的XML文本
    public string ProcessRequest()
    {
        string PostStr = string.Empty;
        //接收信息
        if (HttpContext.Current.Request.HttpMethod.ToUpper() == "POST")
        {
            using (Stream stream = HttpContext.Current.Request.InputStream)
            {
                // The whole body goes into one buffer sized from stream.Length.
                Byte[] postBytes = new Byte[stream.Length];
                stream.Read(postBytes, 0, (Int32)stream.Length);
                PostStr = System.Text.Encoding.UTF8.GetString(postBytes);
            }
        }
        return PostStr;
    }
}
