/*
 * Lists user models and deletes a model together with its field definitions and its table.
 * Page_Load checks the UserModel right and binds on the first load. GetUserGroupName turns a group
 * id string into display text. Item data binding disables the WebEidt link on rows whose IsHtml is
 * false.
 */
using System;
using System.Web.UI.WebControls;
using D.Common;

public partial class admin_user_UserModelList : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_UserModel bllUserModel = new D.BLL.B_UserModel();
    D.Model.M_UserModel modelUserModel = new D.Model.M_UserModel();
    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.BLL.B_Model bllModel = new D.BLL.B_Model();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.Model.M_UserGroup modelUserGroup = new D.Model.M_UserGroup();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("UserModel");
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            UserModelBind();
        }
    }

    private void UserModelBind()
    {
        RepUserModel.DataSource = bllUserModel.GetAll();
        RepUserModel.DataBind();
    }

    public string GetUserGroupName(string UserGroupId)
    {
        // int.Parse throws on non-numeric input. A null model with id "0" means no group is
        // assigned; any other miss means the group no longer exists. Both cases return colored
        // HTML.
        modelUserGroup = bllUserGroup.GetModel(int.Parse(UserGroupId));
        if (modelUserGroup != null)
        {
            return modelUserGroup.GroupName;
        }
        else if (UserGroupId == "0")
        {
            return "<font color=blue>还未指定用户组</font>";
        }
        else
        {
            return "<font color=red>指定的用户组不存在</font>";
        }
    }

    protected void RepUserModel_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "delete")
        {
            int delId = Convert.ToInt32(e.CommandArgument);

            // The model is read before its row is deleted, because its TableName is needed
            // afterwards to remove the field definitions and drop the table.
            modelUserModel = bllUserModel.GetModel(delId);
            bllUserModel.Delete(delId);
            bllField.Delete(modelUserModel.TableName);
            bllModel.DeleteTable(modelUserModel.TableName);
        }
        // The list is rebound for every command, not only for delete.
        UserModelBind();
    }

    protected void RepUserModel_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            System.Data.DataRow row = ((System.Data.DataRowView)e.Item.DataItem).Row;

            // This compares the column's text, so a boolean False becomes "false" after ToLower.
            // Any other value leaves the link enabled.
            if (row["IsHtml"].ToString().ToLower() == "false")
            {
                ((LinkButton)e.Item.FindControl("WebEidt")).Enabled = false;
            }
        }
    }

}
