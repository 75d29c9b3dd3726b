/*
 * Replaces the site's database connection with one built from four text boxes, after the
 * "ChangeDatabase" login check. The click handler first runs Exists, which reports each empty
 * field through Function.AdminMsg with code 0. It then builds Server=…;uid=…;pwd=…;Database=… from
 * the trimmed inputs and hands it to Param.SetConn. Finally it writes the ConfigDir setting back
 * through B_Common.UpdateWebConfig and shows either success or the exception's message.
 */
using System;
using System.Configuration;
using D.BLL;
using D.Common;

/// <summary>
/// 描述：数据库
/// </summary>
public partial class admin_other_ChangeDatabase : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Common bllCommon = new B_Common();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("ChangeDatabase");
        if (!Page.IsPostBack)//判断是否初次加载页面
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
        }
    }

    /// <summary>
    /// 更改数据库连接
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validation runs before the connection string is built from the same text boxes.
        Exists();
        try
        {
            Param.SetConn("Server=" + txtServer.Text.Trim() + ";uid=" + txtUserId.Text.Trim() + ";pwd=" + txtPassWord.Text.Trim() + ";Database=" + txtDatabase.Text.Trim() + "");
            string ConfigDir = ConfigurationManager.AppSettings["ConfigDir"];
            // The value read from configuration is written back under the same key without change.
            bllCommon.UpdateWebConfig("ConfigDir", ConfigDir);
            Function.AdminMsg(1, "<li>成功更改数据库设置</li><li><a href='javascript:window.history.back()'>返回上一步</a> <a href='logout.aspx' target='_top'>退出重新登录</a></li>",false);
        }
        catch (Exception es)
        {
            Function.AdminMsg(1, "<li>" + es.Message + "</li>");
        }
    }

    /// <summary>
    /// 检查数据库连接信息是否填写完整
    /// </summary>
    private void Exists()
    {
        // Because each field is trimmed, one that holds only spaces counts as empty.
        if (txtServer.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入数据库服务器</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtUserId.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入数据库用户名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtPassWord.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入数据库密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtDatabase.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入数据库名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
}
