/*
 * Shows the message that admin pages leave in Session["AdminMsg"], URL-decoded, with a tick or a
 * cross and a title chosen by the Flag query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using D.Common;

    public partial class admin_Msg : System.Web.UI.Page
    {
        public string FlagStr = "√";
		protected void Page_Load(object sender, EventArgs e)
		{
            bool Flag = true;
            Header.Title = Resources.Lang.Msg_Header_1 ?? "";
            CssName.Attributes.Add("href", "css/skin/" + Function.GetCssName() + "/css.css");
            // Only Flag=1 counts as success. Any other non-empty value shows the failure title and
            // the cross, and a missing Flag keeps success.
            if (!string.IsNullOrEmpty(Request.QueryString["Flag"])) Flag = Request.QueryString["Flag"] == "1" ? true : false;
            if (!Flag)
            {
                Header.Title = Resources.Lang.Msg_Header_2 ?? "";
                FlagStr = "×";
            }
            try
            {
                // With no message in session, ToString on null throws and the catch shows a single
                // back link instead.
                lbMsg.Text = Function.UrlDecode(Session["AdminMsg"].ToString());
            }
            catch 
            {
                lbMsg.Text = "<li><a href='javascript:window.history.back()'>返回上一页</a></li>";
            }
		}
	}
