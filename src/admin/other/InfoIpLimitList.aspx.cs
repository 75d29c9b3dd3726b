/*
 * Lists every IP limit record for a logged-in admin and lets each row be deleted. Page_Load checks
 * the login, and on first load sets the skin stylesheet and binds the repeater. A Del command
 * deletes by id and rebinds, so the list reflects the change. GetClass turns a row's class id into
 * its class name for display.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AjaxPro;
using D.Common;
using D.BLL;
using D.Model;

public partial class admin_other_InfoIpLimitList : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_InfoIpLimit bllInfoIpLimit = new B_InfoIpLimit();
    B_InfoIpClass bllInfoIpClass = new B_InfoIpClass();

    #region 读取数据
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            Bind();
        }
    }
    #endregion
    #region 绑定数据
    private void Bind()
    {
        RepAdminIpLimit.DataSource = bllInfoIpLimit.GetAll();
        RepAdminIpLimit.DataBind();
    }
    #endregion
    #region 删除
    /// <summary>
    /// The command argument is parsed as an int before the command name is checked, so every
    /// command from this repeater must carry a numeric id.
    /// </summary>
    protected void RepAdminIpLimit_ItemCommand(object sender, RepeaterCommandEventArgs e)
    {
        int Id = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName)
        {
            case "Del":
                bllInfoIpLimit.Delete(Id);
                break;
        }
        Bind();
    }
    #endregion
    #region 获取分类名称
    /// <summary>
    /// Any failure, such as a non-numeric id or no model for that id, yields an empty string and
    /// the row still renders.
    /// </summary>
    public string GetClass(string ClassId)
    {
        try
        {
            return bllInfoIpClass.GetModel(int.Parse(ClassId)).Name;
        }
        catch
        {
            return string.Empty;
        }
    }
    #endregion
}
