/*
 * Shows one finished exam paper to the user who took it. Page_Load checks the login and loads the
 * result named by the Id query value. It sends a message if no such result exists or if the result
 * belongs to another user. On the first request it sets the two stylesheets, the item name and the
 * paper HTML that B_Garvanex builds from the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.Exam.BLL;
using D.Exam.Model;

public partial class user_exam_showresult : System.Web.UI.Page
{
    #region 构造函数
    private B_User bllUser = new B_User();
    private M_User modelUser = new M_User();
    private B_Result bllResult = new B_Result();
    private M_Result modelResult = new M_Result();
    private B_Garvanex bllGarvanex = new B_Garvanex();
    #endregion

    int Id = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // An Id that does not parse leaves Id at 0, and 0 is then passed to GetModel.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        modelResult = bllResult.GetModel(Id);
        if (modelResult == null)
            D.Common.Function.UserMsg(0, "<li>该考试试卷不存在</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // Ownership is checked by comparing the result's UserId with the UserId of the logged-in
        // user's model.
        if (modelResult.UserId != modelUser.UserId)
            D.Common.Function.UserMsg(0, "<li>权限读取错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            CssName2.Attributes.Add("href", "../css/exam.css");
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            LitItemName.Text = modelResult.ItemName;

            LitHtml.Text = bllGarvanex.GetThemePaperHtml(modelResult);
        }
    }
}
