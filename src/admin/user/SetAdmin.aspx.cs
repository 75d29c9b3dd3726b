/*
 * Create-or-edit form for an administrator account, optionally with a power group of its own.
 * AdminId from the query string picks edit mode; the first load binds the group list and, when
 * editing, fills the form from the stored record. Button1_Click runs Exists for validation, builds
 * the M_Admin from the form and saves it with Add or Update. When custom power is chosen and the
 * admin has no PowerId yet, it adds a power group tied to the admin and stores that group's key
 * through UpdatePowerId.
 */
using D.BLL;
using D.Common;
using D.Model;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_user_SetAdmin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();

    B_PowerGroup bllPowerGroup = new B_PowerGroup();
    M_PowerGroup modelPowerGroup = new M_PowerGroup();

    /// <summary>
    /// Zero means a new admin. A missing or non-integer query value leaves it zero, because the
    /// parse error is swallowed.
    /// </summary>
    private int AdminId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Admin");

        if (!string.IsNullOrEmpty(Request.QueryString["AdminId"]))
        {
            try
            {
                AdminId = int.Parse(Request.QueryString["AdminId"]);
            }
            catch
            { }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The default birthday is today; GetShow replaces it when editing.
            txtBirthday.Text = System.DateTime.Now.ToString("yyyy-MM-dd");
           // Groups must be bound before GetShow, or setting DropPowerGroup.SelectedValue would
           // find no matching item.
           PowerGroupBind();
            if (AdminId != 0) GetShow();
        }
    }


    private void PowerGroupBind()
    {
        DropPowerGroup.DataSource = bllPowerGroup.GetAll();
        DropPowerGroup.DataTextField = "GroupName";
        DropPowerGroup.DataValueField = "PowerId";
        DropPowerGroup.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validation runs before any field is read, and its messages go out through AdminMsg with
        // code 0.
        Exists();
        modelAdmin.UserName = txtUserName.Text.Trim();
        if (AdminId != 0)
        {
            // Editing starts from the stored record, so the UserName set just above is replaced by
            // the stored one. Stored fields not set below, PowerId among them, keep their values,
            // and the password changes only when a new one is typed.
            modelAdmin = bllAdmin.GetModel(AdminId);
            if (txtPassWord.Text.Trim().Length > 0)
                modelAdmin.PassWord = Function.Encrypt(txtPassWord.Text.Trim(), 1);
        }
        else
        {
            modelAdmin.PassWord = Function.Encrypt(txtPassWord.Text.Trim(), 1);
        }
        modelAdmin.TrueName = txtTrueName.Text.Trim();
        modelAdmin.Email = txtEmail.Text.Trim();
        // bool.Parse needs the radio values to be True or False in any letter case, which matches
        // what GetShow writes from IsCustomPower.
        modelAdmin.IsCustomPower = bool.Parse(RadIsCustom.SelectedValue);
        modelAdmin.GroupId = int.Parse(DropPowerGroup.SelectedValue);
        modelAdmin.GroupName=DropPowerGroup.SelectedItem.Text ;
        modelAdmin.AddGroup = int.Parse(radAddGroup.SelectedValue);
        modelAdmin.IsMyData = int.Parse(RadIsMyData.SelectedValue);
        // The parent, session, department and post fields are reset to zero or empty on every
        // save, edits included.
        modelAdmin.ParentId = 0;
        modelAdmin.Portrait = txtPortrait.Text.Trim();
        modelAdmin.Session = string.Empty;
        modelAdmin.Department = string.Empty;
        modelAdmin.DepartmentId = 0;
        modelAdmin.Post = string.Empty;
        modelAdmin.PostId = 0;
        modelAdmin.Sex = RadioSex.SelectedValue;
        modelAdmin.Number = txtNumber.Text.Trim();
        modelAdmin.WorkTel = txtWorkTel.Text.Trim();
        modelAdmin.Fax = txtFax.Text.Trim();
        modelAdmin.Birthday = System.DateTime.Parse(txtBirthday.Text);
        modelAdmin.Mobile = txtMobile.Text.Trim();
        modelAdmin.Address = txtAddress.Text.Trim();
        modelAdmin.Zipcode = txtZipcode.Text.Trim();
        modelAdmin.Education = DropEducation.SelectedValue;
        modelAdmin.Positional = txtPositional.Text;
        modelAdmin.IsPost = int.Parse(RadioPost.SelectedValue);
        modelAdmin.IsLogin = bool.Parse(IsLogin.SelectedValue);
        int i = 0;
        if (AdminId == 0)
        {

            modelAdmin.PowerId = 0;
            // Add returns the new admin's key, which the power group below and the edit link in
            // the message both use.
            AdminId = bllAdmin.Add(modelAdmin);
            if (RadIsCustom.SelectedValue.ToLower() == "true")
            {
                //需要增加权限
                modelPowerGroup.AddTime = System.DateTime.Now;
                modelPowerGroup.AdminId = AdminId;
                modelPowerGroup.FormStr = string.Empty;
                modelPowerGroup.GroupDesc = txtUserName.Text.Trim() + "独立权限";
                modelPowerGroup.GroupName = txtUserName.Text.Trim();
                modelPowerGroup.InfoStr = string.Empty;
                modelPowerGroup.IsSystem = false;
                modelPowerGroup.PowerGroupStr = string.Empty;
                modelPowerGroup.UpdateTime = System.DateTime.Now;
                modelPowerGroup.ShopPower =  string.Empty;
                modelPowerGroup.ExamPower =  string.Empty;
                modelPowerGroup.OaPower = string.Empty;
                modelPowerGroup.FengGe = 1;
                // i is the new group's key, and UpdatePowerId stores it on the admin. The group's
                // AdminId points back to the admin, which keeps it out of the AdminId 0 filter on
                // the power group list.
                i = bllPowerGroup.Add(modelPowerGroup);
                bllAdmin.UpdatePowerId(i, AdminId);
            }
            Function.AdminMsg(1, "<li>成功添加管理员</li><li><a href='user/AdminList.aspx'>返回列表</a> <a href='user/SetAdmin.aspx?AdminId=" + AdminId + "'>修改信息</a> <a href='user/SetAdmin.aspx'>继续添加</a></li>");
        }
        else
        {
            // The admin is saved before the group check, and Update does not carry a new group
            // key; UpdatePowerId writes that separately.
            bllAdmin.Update(modelAdmin);

            // A group is created only while PowerId is 0, so saving again with custom power on
            // keeps using the group already linked.
            if (modelAdmin.PowerId == 0 && RadIsCustom.SelectedValue.ToLower() == "true")
            {
                modelPowerGroup.AddTime = System.DateTime.Now;
                modelPowerGroup.AdminId = AdminId;
                modelPowerGroup.FormStr = string.Empty;
                modelPowerGroup.GroupDesc = modelAdmin.UserName+"独立权限";
                modelPowerGroup.GroupName = modelAdmin.UserName;
                modelPowerGroup.InfoStr = string.Empty;
                modelPowerGroup.IsSystem = false;
                modelPowerGroup.PowerGroupStr = string.Empty;
                modelPowerGroup.UpdateTime = System.DateTime.Now;
                modelPowerGroup.ShopPower = string.Empty;
                modelPowerGroup.ExamPower = string.Empty;
                modelPowerGroup.OaPower = string.Empty;
                modelPowerGroup.FengGe =1;
                i = bllPowerGroup.Add(modelPowerGroup);
                bllAdmin.UpdatePowerId(i, AdminId);
            }

            Function.AdminMsg(1, "<li>成功修改管理员信息</li><li><a href='user/AdminList.aspx'>返回列表</a> <a href='user/SetAdmin.aspx?AdminId=" + AdminId + "'>修改信息</a> <a href='user/SetAdmin.aspx'>继续添加</a></li>");
        }
    }


    private void Exists()
    {
        if (txtUserName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入用户名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // For a new admin the name must also be unused, and both password fields must be filled
        // and equal. For an edit the password fields are checked only when a new password is
        // typed.
        if (AdminId == 0)
        {
            if (bllAdmin.Exists(txtUserName.Text.Trim())) Function.AdminMsg(0, "<li>该用户名已经存在，请另外输入</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (txtPassWord.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (txtPassWord2.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入确认密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            if (txtPassWord.Text.Trim() != txtPassWord2.Text.Trim()) Function.AdminMsg(0, "<li>两次密码输入不一样</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        else
        {
            if (txtPassWord.Text.Trim().Length > 0)
            {
                if (txtPassWord2.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入确认密码</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                if (txtPassWord.Text.Trim() != txtPassWord2.Text.Trim()) Function.AdminMsg(0, "<li>两次密码输入不一样</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }
        }
        if (txtTrueName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入真实姓名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }

    private void GetShow()
    {
        modelAdmin = bllAdmin.GetModel(AdminId);
        txtUserName.Text = modelAdmin.UserName;
        // The user name cannot be changed after creation, which matches Button1_Click keeping the
        // stored name on edits.
        txtUserName.Enabled = false;
        txtTrueName.Text = modelAdmin.TrueName;
        txtEmail.Text = modelAdmin.Email;
        DropPowerGroup.SelectedValue = modelAdmin.GroupId.ToString();
        RadIsCustom.SelectedValue = modelAdmin.IsCustomPower.ToString();
        radAddGroup.SelectedValue = modelAdmin.AddGroup.ToString();
        RadIsMyData.SelectedValue = modelAdmin.IsMyData.ToString();
        txtPortrait.Text = modelAdmin.Portrait;
        RadioSex.SelectedValue = modelAdmin.Sex;
        txtNumber.Text = modelAdmin.Number;
        txtWorkTel.Text = modelAdmin.WorkTel;
        txtFax.Text = modelAdmin.Fax;
        txtMobile.Text = modelAdmin.Mobile;
        txtBirthday.Text = modelAdmin.Birthday.ToString("yyyy-MM-dd");
        txtAddress.Text = modelAdmin.Address;
        txtZipcode.Text = modelAdmin.Zipcode;
        DropEducation.SelectedValue = modelAdmin.Education;
        txtPositional.Text = modelAdmin.Positional;
        RadioPost.SelectedValue = modelAdmin.IsPost.ToString();
        IsLogin.SelectedValue = modelAdmin.IsLogin.ToString();
        // Hint that leaving the password empty keeps the current one, matching the check in
        // Button1_Click.
        Literal1.Text = "不改请为空";
    }
}
