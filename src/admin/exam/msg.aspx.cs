/*
 * Shows the message kept in Session["AdminMsg"], with a success or failure title and mark chosen
 * by the Flag query value. FlagStr holds the mark the page displays.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using D.Common;

public partial class admin_exam_msg : System.Web.UI.Page
{
    public string FlagStr = "√";
    protected void Page_Load(object sender, EventArgs e)
    {
        bool Flag = true;
        this.Header.Title = Resources.Lang.Msg_Header_1 ?? "";
        this.CssName.Attributes.Add("href", "../css/exam/css.css");
        // Flag turns false only when the parameter is present and not "1". A missing or empty
        // value keeps the success title and the √ mark.
        if (!string.IsNullOrEmpty(Request.QueryString["Flag"]))
            Flag = Request.QueryString["Flag"] == "1" ? true : false;
        
        if (!Flag)
        {
            this.Header.Title = Resources.Lang.Msg_Header_2 ?? "";
            this.FlagStr = "×";
        }

        try
        {
            // A missing session entry makes ToString throw, and the catch falls back to links to
            // the site root and to the previous page.
            lbMsg.Text = Function.UrlDecode(Session["AdminMsg"].ToString());
        }
        catch
        {
            lbMsg.Text = "<li><a href=\"" + Param.ApplicationRootPath + "/\">返回首页</a></li><li><a href='javascript:window.history.back()'>返回上一页</a></li>";
        }
    }
}
