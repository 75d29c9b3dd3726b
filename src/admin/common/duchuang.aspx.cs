/*
 * Turns a function keyword typed by a logged-in admin into a template tag snippet and writes it to
 * the browser through bllCommon.WinOpenLhgDialog. Page_Load turns off response caching, checks the
 * login and, on the first request only, sets the stylesheet and image; Button1_Click does the
 * keyword lookup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Security.Cryptography;
using D.Common;


public partial class admin_common_duchuang : System.Web.UI.Page
{
    private D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    private D.BLL.B_Common bllCommon = new D.BLL.B_Common();

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // SetNoStore tells browsers and proxies not to keep a copy of this response.
        Response.Cache.SetNoStore(); bllAdmin.CheckIsLogin();

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string type = txtType.Text;
        string txt = string.Empty;
        // Lowercasing makes the match case-insensitive, so SubString and SUBSTRING both reach the
        // substring case; an unknown keyword hits default and leaves txt empty.
        switch (type.ToLower())
        {
            // Arguments inside each snippet are separated by the ☂ character, so an argument can
            // itself hold commas, as the switch, for, fanwei and splitlength snippets show.
            case "if": txt = "<%=if(a☂b☂正确☂错误)%>"; break;
            case "substring": txt = "<%=substring(字符串☂开始位置☂指定长度)%>"; break;
            case "split": txt = "<%=split(字符串☂拆分字符☂返回字符所在位置)%>"; break;
            case "len": txt = "<%=len(字符串☂字符长度)%>"; break;
            case "lenrightstr": txt = "<%=lenrightstr(字符串☂去掉位数)%>"; break;
            case "lenleftstr": txt = "<%=lenleftstr(字符串☂去掉位数)%>"; break;
            case "lenjustifystr": txt = "<%=lenjustifystr(字符串☂去掉位数)%>"; break;
            case "replace": txt = "<%=replace(字符串☂旧字符☂新字符)%>"; break;
            case "filterword": txt = "<%=filterword(需要过滤的内容)%>"; break;
            case "urlencode": txt = "<%=UrlEncode(编码字符串)%>"; break;
            case "urldecode": txt = "<%=UrlDecode(解码字符串)%>"; break;
            case "htmlencode": txt = "<%=HtmlEncode(编码字符串)%>"; break;
            case "htmldecode": txt = "<%=HtmlDecode(解码字符串)%>"; break;
            case "calculate": txt = "<%=Calculate(time☂time1☂time2☂y)%>"; break;
            case "desencrypt": txt = "<%=DesEncrypt(需要加密的字符串)%>"; break;
            case "desdecrypt": txt = "<%=DesDecrypt(需要解密的字符串)%>"; break;
            // The first argument lists the conditions joined by commas, then = and the tested
            // value; the later arguments give the result for each condition in order, then the
            // fallback.
            case "switch": txt = "<%=switch(条件1,条件2=结果☂满足条件一时对应的结果☂满足条件二时对应的结果☂都不满足时的结果)%>"; break;
            case "tostring": txt = "<%=ToString(需要格式化的字符☂int☂N2)%>"; break;
            case "indexof": txt = "<%=IndexOf(易点CMS☂点☂包含☂不包含)%>"; break;
            case "daxiao": txt = "<%=DaXiao(值1☂判断符☂值2☂数据类型☂正确时结果☂错误时结果)%>"; break;
            case "timetoint": txt = "<%=TimeToInt(时间)%>"; break;
            case "inttotime": txt = "<%=IntToTime(1411603688☂yyyy-MM-dd HH:mm:ss)%>"; break;
            case "timetotxt": txt = "<%=TimeToTxt(2014-08-08 08:08:08)%>"; break;
            case "for": txt = "<%=for(1,2,3,4,5☂,☂<li>(i)</li>)%>"; break;
            case "fanwei": txt = "<%=fanwei(1~100,101~200=88☂范围一结果☂范围二结果)%>"; break;
            case "unicode": txt = "<%=unicode(中文字符)%>"; break;
            case "erweima": txt = "<%=erweima(二维码内容☂1☂5☂5)%>"; break;
            case "jisuan": txt = "<%=JiSuan(1☂2☂+☂)%>"; break;
            case "splitlength": txt = "<%=splitlength(a,b,c☂,)%>"; break;
            default: break;
        }
        // Whatever the helper returns is written straight into the response, including the case
        // where txt is still empty.
        Response.Write(bllCommon.WinOpenLhgDialog(txt));
    }
}
