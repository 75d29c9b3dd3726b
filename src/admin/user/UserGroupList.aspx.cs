/*
 * Lists user groups, lets an admin delete one or make it the default group of its user model, and
 * supplies per-row helper values. Each row is checked against its user model: when the model's
 * UserGroupId equals the row's, the row is that model's default, so its delete and set-default
 * buttons are disabled. Every command rebinds the repeater so those states are worked out again.
 */
using D.BLL;
using D.Common;
using D.Model;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_user_UserGroupList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    B_Admin bllAdmin = new B_Admin();
    B_UserGroup bllUserGroup = new B_UserGroup();
    B_UserModel bllUserModel = new B_UserModel();
    M_UserModel modelUserModel = new M_UserModel();
    B_User bllUser = new B_User();

    protected void Page_Load(object sender, EventArgs e)
    {


        bllAdmin.CheckIsLogin("UserGroup");

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            UserGroupBind();
        }
    }



    private void UserGroupBind()
    {
        RepUserGroup.DataSource = bllUserGroup.GetAll();
        RepUserGroup.DataBind();
    }


    public string GetUserModelName(string ModelId)
    {
        // ModelId must be integer text. A model that is not found gives a red warning text instead
        // of a name.
        modelUserModel = bllUserModel.GetModel(int.Parse(ModelId));
        if (modelUserModel != null)
            return modelUserModel.ModelName;
        else
            return "<font color=red>该模型不存在</font>";
    }

    protected void RepUserGroup_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        switch (e.CommandName.ToLower())
        {
            case "delete":
                int UserGroupId = Convert.ToInt32(e.CommandArgument);
                bllUserGroup.Delete(UserGroupId);
                break;
            case "setusergroup":
                // The argument holds two comma-separated integers, passed to SetUserGroup in the
                // same order. Fewer than two parts throws on the index.
                string temp = e.CommandArgument.ToString();
                string[] tempAry = temp.Split(',');
                bllUserModel.SetUserGroup(int.Parse(tempAry[0]), int.Parse(tempAry[1]));
                break;
            default:
                break;
        }
        UserGroupBind();
    }
    protected void RepUserGroup_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRow dr = ((DataRowView)e.Item.DataItem).Row;
            modelUserModel = bllUserModel.GetModel(int.Parse(dr["ModelId"].ToString()));
            // With no matching model neither branch runs, so the row's buttons stay enabled and
            // delete gets no confirmation.
            if (modelUserModel != null)
            {
                if (modelUserModel.UserGroupId.ToString() == dr["UserGroupId"].ToString())
                {
                    ((LinkButton)e.Item.FindControl("LinkButton1")).Enabled = false;
                    ((LinkButton)e.Item.FindControl("lnkDelete")).Enabled = false;
                    ((LinkButton)e.Item.FindControl("LinkButton1")).Text = "已设置为默认组";
                }
                else
                {
                    ((LinkButton)e.Item.FindControl("lnkDelete")).Attributes.Add("onclick", "return confirm('您确定要移除该条记录吗?');");
                }
            }
        }

    }
    public string GetUserNum(string UserGroupId)
    {
        // Returns GetUserGroupNum's result for the group as text; UserGroupId must be integer
        // text.
        return bllUser.GetUserGroupNum(int.Parse(UserGroupId)).ToString();
    }
}
