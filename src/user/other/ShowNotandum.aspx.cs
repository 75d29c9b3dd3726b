/*
 * Shows one memo of the logged-in user, chosen by the "Id" query value, on first load. It loads
 * the memo and reports an access message through UserMsg when the memo's owner is not the current
 * user. It then marks the memo read with SetRead and fills in the title, content, memo date and
 * creation time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class user_other_ShowNotandum : System.Web.UI.Page
{
    B_Notandum bllNotandum = new B_Notandum();
    D.Model.M_Notandum modelNotandum = new D.Model.M_Notandum();

    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            modelNotandum = bllNotandum.GetModel(Id);

            if (modelNotandum.UserId != modelUser.UserId)
                D.Common.Function.UserMsg(0, "<li>权限读取错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

            // Marking as read runs on each first-load view, after the owner check.
            bllNotandum.SetRead(Id);

            this.LitTitle.Text = modelNotandum.Title;
            this.LitContent.Text = modelNotandum.Content;
            // The memo date uses the current culture's short date format; AddTime shows the full
            // date and time.
            this.LitDate.Text = modelNotandum.Date.ToShortDateString();
            this.LitAddTime.Text = modelNotandum.AddTime.ToString();
        }
    }
}
