/*
 * Admin page that, after the login check, regenerates the Q&A search file when its button is
 * clicked. It sets the skin stylesheet on first load. After CreateAskSearch returns, it reports
 * success through AdminMsg with a link back to this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
public partial class admin_ask_createsearch : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    protected void Page_Load(object sender, EventArgs e)
    {
        // 检查是否登录
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");

            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The file is generated before the message is shown, so the success text follows the call.
        bllCreate.CreateAskSearch();

        Function.AdminMsg(1, "<li>成功生成问答查询文件</li><li><a href='ask/createsearch.aspx'>返回上一页</a></li>", false);
    }
}
