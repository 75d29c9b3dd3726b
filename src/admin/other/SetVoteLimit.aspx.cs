/*
 * Add-or-edit form for a voting limit scheme, guarded by the "VoteLimit" login check. On the first
 * request it fills default times and the user-group checkboxes. When the Id query value is
 * non-zero, it then loads the stored scheme and shows the panels its flags enable. Saving reads
 * every field into modelVoteLimit and adds or updates by Id, with the selected groups packed into
 * a comma-delimited string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_other_SetVoteLimit : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.BLL.B_VoteLimit bllVoteLimit = new D.BLL.B_VoteLimit();
    D.Model.M_VoteLimit modelVoteLimit = new D.Model.M_VoteLimit();
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VoteLimit");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // The default window runs from now to one day later; GetShow overwrites both when
            // editing.
            txtStartTime.Text = DateTime.Now.ToString();
            txtEndTime.Text = DateTime.Now.AddDays(1).ToString();

            // Groups must be bound before GetShow, which ticks existing checkbox items.
            BindUserGroup();
            if (Id != 0)
                GetShow();
        }
    }
    private void BindUserGroup()
    {
        // Each group becomes a checkbox with GroupName as text and UserGroupId as value.
        DataTable DT = new DataTable();
        DT = bllUserGroup.GetAll();
        for (int i = 0; i < DT.Rows.Count; i++)
            CheckUserGroup.Items.Add(new ListItem(DT.Rows[i]["GroupName"].ToString(), DT.Rows[i]["UserGroupId"].ToString()));
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        modelVoteLimit.Name = txtName.Text.Trim();
        // bool.Parse needs these list values to be True or False text, the same form GetShow sets
        // from bool.ToString.
        modelVoteLimit.IsUnlockTime = bool.Parse(IsUnlockTime.SelectedValue);
        modelVoteLimit.StartTime = DateTime.Parse(txtStartTime.Text.Trim());
        modelVoteLimit.EndTime = DateTime.Parse(txtEndTime.Text.Trim());
        modelVoteLimit.IsGuest = bool.Parse(IsGuest.SelectedValue);
        modelVoteLimit.Type = int.Parse(IsAdd.SelectedValue);
        System.Text.StringBuilder s = new System.Text.StringBuilder();
        // Group ids are wrapped in commas: groups 2 and 5 give ",2,5,", none gives ",". GetShow
        // searches for ",id,", so id 2 does not match ",12,".
        s.Append(",");
        if (CheckUserGroup.Items.Count > 0)
        {
            for (int j = 0; j < CheckUserGroup.Items.Count; j++)
                if (CheckUserGroup.Items[j].Selected)
                    s.Append(CheckUserGroup.Items[j].Value + ",");
        }
        modelVoteLimit.GroupIdStr = s.ToString();
        modelVoteLimit.IsReset = bool.Parse(IsReset.SelectedValue);
        // Minutes is parsed after Exists has checked it with CheckNumber.
        modelVoteLimit.Minutes = int.Parse(txtMinutes.Text.Trim());
        modelVoteLimit.AddTime = DateTime.Now;
        modelVoteLimit.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new id, used in the message's edit link.
            Id = bllVoteLimit.Add(modelVoteLimit);
            D.Common.Function.AdminMsg(1, "<li>成功添加限制方案</li><li><a href='other/VoteLimitList.aspx'>返回投票方案列表</a> <a href='other/SetVoteLimit.aspx?Id=" + Id + "'>修改信息</a> <a href='other/SetVoteLimit.aspx'>继续添加</a></li>");
        }
        else
        {
            modelVoteLimit.Id = Id;
            bllVoteLimit.Update(modelVoteLimit);
            D.Common.Function.AdminMsg(1, "<li>成功修改限制方案</li><li><a href='other/VoteLimitList.aspx'>返回投票方案列表</a> <a href='other/SetVoteLimit.aspx?Id=" + Id + "'>修改信息</a> <a href='other/SetVoteLimit.aspx'>继续添加</a></li>");
        }
    }
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请输入方案名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!D.Common.Function.CheckNumber(txtMinutes.Text.Trim()))
            D.Common.Function.AdminMsg(0, "<li>重复投票时间间隔必须是数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    private void GetShow()
    {
        modelVoteLimit = bllVoteLimit.GetModel(Id);

        txtName.Text = modelVoteLimit.Name;
        IsUnlockTime.SelectedValue = modelVoteLimit.IsUnlockTime.ToString();
        txtStartTime.Text = modelVoteLimit.StartTime.ToString();
        txtEndTime.Text = modelVoteLimit.EndTime.ToString();
        IsGuest.SelectedValue = modelVoteLimit.IsGuest.ToString();
        string temp = modelVoteLimit.GroupIdStr;
        // A user group is ticked when its value appears comma-wrapped in the stored string.
        if (CheckUserGroup.Items.Count > 0)
        {
            for (int j = 0; j < CheckUserGroup.Items.Count; j++)
                if (temp.IndexOf("," + CheckUserGroup.Items[j].Value + ",") != -1)
                    CheckUserGroup.Items[j].Selected = true;
        }
        IsAdd.SelectedValue = modelVoteLimit.Type.ToString();
        IsReset.SelectedValue = modelVoteLimit.IsReset.ToString();
        txtMinutes.Text = modelVoteLimit.Minutes.ToString();

        // Panels are only revealed here: DivTime when IsUnlockTime and DivReset when IsReset,
        // otherwise their markup style stays; IsGuest swaps between DivAdd and DivUser.
        if (modelVoteLimit.IsUnlockTime)
            DivTime.Style.Value = "";

        if (modelVoteLimit.IsGuest)
        {
            DivUser.Style.Value = "display:none";
            DivAdd.Style.Value = "";
        }
        else
        {
            DivUser.Style.Value = "";
            DivAdd.Style.Value = "display:none";
        }

        if (modelVoteLimit.IsReset)
            DivReset.Style.Value = "";
    }
}
