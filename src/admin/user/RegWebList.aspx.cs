/*
 * Lists user models so an admin can generate the login and registration ASPX pages for one model
 * or for several checked rows. Page_Load checks the login and loads the site user settings on
 * every request, because ItemDataBound reads IsExpandInfo whenever the repeater is rebound,
 * including after commands. Generation goes through the CreateUserRegAspx instance, called once
 * with mode 1 and once with mode 2 for each model, and the result is reported through
 * Function.AdminMsg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;
public partial class admin_user_RegWebList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_UserModel bllUserModel = new B_UserModel();
    D.Model.M_UserModel modelUserModel = new M_UserModel();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_UserGroup bllUserGroup = new B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new M_UserGroup();
    D.Garvanex.CreateUserRegAspx createaspx = new D.Garvanex.CreateUserRegAspx();
    D.BLL.B_SiteUser bllSiteUser = new B_SiteUser();
    D.Model.M_SiteUser modelSiteUser = new M_SiteUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("UserModel");
        modelSiteUser = bllSiteUser.GetModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            UserModelBind();
        }
    }

    private void UserModelBind()
    {
        RepUserModel.DataSource = bllUserModel.GetAll();
        RepUserModel.DataBind();
    }
    /// <summary>
    /// 获得用户组名称
    /// </summary>
    public string GetUserGroupName(string UserGroupId)
    {
        // The group lookup runs first. The "0" check only matters when no group came back, and
        // gives a blue not-yet-assigned notice; any other missing id gives a red not-found notice.
        // A non-numeric id makes int.Parse throw.
        modelUserGroup = bllUserGroup.GetModel(int.Parse(UserGroupId));
        if (modelUserGroup != null)
            return modelUserGroup.GroupName;
        else if (UserGroupId == "0")
            return "<font color=blue>还未指定用户组</font>";
        else
            return "<font color=red>指定的用户组不存在</font>";
    }

    protected void RepUserModel_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        int ID = int.Parse(e.CommandArgument.ToString());
        switch (e.CommandName.ToLower())
        {
            case "create":
                try
                {
                    // If the first call throws, the second is skipped and the catch shows the
                    // exception message.
                    createaspx.Start(ID,1);//生成登录
                    createaspx.Start(ID,2);//生成注册

                    Function.AdminMsg(1, "<li>成功生成Aspx</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>", false);
                }
                catch (Exception ex)
                {
                    Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                break;
        }
        UserModelBind();
    }

    protected void RepUserModel_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Header)
        {
            // When extended info is off, the matching placeholder is hidden in the header and in
            // each row, so the columns stay aligned.
            if (!modelSiteUser.IsExpandInfo)
                (e.Item.FindControl("PlaceHolder1") as PlaceHolder).Visible = false;
        }
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            if (!modelSiteUser.IsExpandInfo)
                (e.Item.FindControl("PlaceHolder2") as PlaceHolder).Visible = false;
            DataRow dr = (e.Item.DataItem as DataRowView).Row;
            // IsHtml is compared as lowercased text, so a bool column that renders as False
            // disables both edit links for that model.
            if (dr["IsHtml"].ToString().ToLower() == "false")
            {
                (e.Item.FindControl("WebEidt") as HyperLink).Enabled = false;
                (e.Item.FindControl("WebUserEidt") as HyperLink).Enabled = false;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Ids come from each row's Literal1 text. The success message follows the loop even if no
        // box was checked, and nothing is shown when the list is empty.
        if (RepUserModel.Items.Count > 0)
        {
            for (int i = 0; i < RepUserModel.Items.Count; i++)
            {
                CheckBox chk = (CheckBox)RepUserModel.Items[i].FindControl("CheckBox1");
                if (chk.Checked)
                {
                    Literal lt = (Literal)RepUserModel.Items[i].FindControl("Literal1");
                    createaspx.Start(int.Parse(lt.Text),1);//生成登录
                    createaspx.Start(int.Parse(lt.Text),2);//生成注册
                }
            }
            Function.AdminMsg(1, "<li>成功生成选中内容</li><li><a href='user/RegWebList.aspx'>返回注册界面列表</a></li>");
        }
    }
}
