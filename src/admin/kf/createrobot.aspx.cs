/*
 * On its first load, after the admin login check, calls Start(1) on B_KF_Create to generate the
 * robot chat interface, then shows a success message linking back to the online service settings
 * page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using D.BLL;
using D.Model;

public partial class admin_kf_createrobot : System.Web.UI.Page
{
    B_KF_Create bllKFCreate = new B_KF_Create();
    B_Admin bllAdmin = new B_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        // Generation runs only on the initial request, so a postback of this page does not
        // regenerate anything.
        if (!Page.IsPostBack)
        {
            bllKFCreate.Start(1);
            D.Common.Function.AdminMsg(1, "<li>成功生成机器人聊天界面</li><li><a href=\"kf/sitekf.aspx\">返回在线客服设置</a></li>");
        }
    }
}
