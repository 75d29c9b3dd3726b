/*
 * Renders a result page: the Flag query value picks the title and the mark in FlagStr, and the
 * text shown comes URL-decoded from the usermsg cookie when a code value is present, otherwise
 * from the UserMsg session entry, with home and back links as the fallback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class user_Msg : System.Web.UI.Page
{
    public string FlagStr = "√";
    private string code = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        bool Flag = true;
        Header.Title = Resources.Lang.Msg_Header_1;
        CssName.Attributes.Add("href", "css/css.css");
        // A missing Flag keeps true, while any non-empty value other than "1", such as "0" or
        // "yes", makes it false.
        if (!String.IsNullOrEmpty(Request.QueryString["Flag"]))
            Flag = Request.QueryString["Flag"] == "1" ? true : false;
        if (!String.IsNullOrEmpty(Request.QueryString["code"]))
        {
            try
            {
                code = Request.QueryString["code"];
            }
            catch
            {
            }
        }
        if (Flag == false)
        {
            Header.Title = Resources.Lang.Msg_Header_2;
            FlagStr = "×";
        }
        try
        {
            // Only the presence of code matters here, since its value is not read again.
            if (code.Length > 0)
                lbMsg.Text = D.Common.Function.UrlDecode(D.Common.Function.ReadCookies("usermsg", "", ""));
            else
                lbMsg.Text = D.Common.Function.UrlDecode(Session["UserMsg"].ToString());
        }
        catch
        {
            lbMsg.Text = "<li><a href=\"" + D.Common.Param.ApplicationRootPath + "/\">返回首页</a></li><li><a href='javascript:window.history.back()'>返回上一页</a></li>";
        }
    }
}
