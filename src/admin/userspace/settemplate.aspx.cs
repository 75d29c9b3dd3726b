/*
 * Serves the admin form for one user space template: a name, a preview image, a folder, the
 * allowed user groups and a visibility flag. Page_Load checks the login and reads Id. On first
 * load it makes the image box read-only, lists every user group as a checkbox and, for an existing
 * Id, loads the template through GetShow. Button1_Click runs the Exists checks, packs the checked
 * groups into one comma-wrapped string and saves with Add or Update depending on Id.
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
using D.UserSpace.Model;
using D.UserSpace.BLL;

public partial class admin_userspace_settemplate : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_UserGroup bllUserGroup = new B_UserGroup();
    private B_Template bllUserSpaceTemplate = new B_Template();
    private M_Template modelUserSpaceTemplate = new M_Template();
    /// <summary>
    /// 0 means a new template; a missing or non-numeric Id leaves it at 0.
    /// </summary>
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The readonly attribute stops the image box from being edited by hand in the browser.
            txtImage.Attributes.Add("readonly", "true");
            UserGroupList();
            // Groups are listed before GetShow so that it has checkboxes to tick.
            if (Id != 0) GetShow();
        }
    }

    private void UserGroupList()
    {
        DataTable dtUserGroup = new DataTable();
        dtUserGroup = bllUserGroup.GetAll();
        if (dtUserGroup.Rows.Count > 0)
        {
            for (int i = 0; i < dtUserGroup.Rows.Count; i++)
                this.CheckUserGroup.Items.Add(new ListItem(dtUserGroup.Rows[i]["GroupName"].ToString(), dtUserGroup.Rows[i]["UserGroupId"].ToString()));
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        modelUserSpaceTemplate.Name = txtName.Text.Trim();
        modelUserSpaceTemplate.Image = txtImage.Text.Trim();
        modelUserSpaceTemplate.Folder = txtFolder.Text.Trim();
        // Selected group Ids are joined with a comma before and after each one. Groups 1 and 3
        // give ",1,3,", and no selection gives ",".
        string UserGroup = ",";
        for (int i = 0; i < CheckUserGroup.Items.Count; i++)
        {
            if (CheckUserGroup.Items[i].Selected != false) UserGroup = UserGroup + CheckUserGroup.Items[i].Value + ",";
        }
        modelUserSpaceTemplate.UserGroup = UserGroup;
        modelUserSpaceTemplate.IsShow = bool.Parse(RadIsShow.SelectedValue);
        // AddTime and UpdateTime get the same current time on every save, whether adding or
        // editing.
        modelUserSpaceTemplate.AddTime = DateTime.Now;
        modelUserSpaceTemplate.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            Id = bllUserSpaceTemplate.Add(modelUserSpaceTemplate);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='userspace/templatelist.aspx'>返回信息列表</a> <a href='userspace/settemplate.aspx?Id=" + Id + "'>修改信息</a> <a href='userspace/settemplate.aspx'>继续添加</a></li>");
        }
        else
        {
            modelUserSpaceTemplate.Id = Id;
            bllUserSpaceTemplate.Update(modelUserSpaceTemplate);
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='userspace/templatelist.aspx'>返回信息列表</a> <a href='userspace/settemplate.aspx?Id=" + Id + "'>修改信息</a> <a href='userspace/settemplate.aspx'>继续添加</a></li>");
        }
    }

    private void GetShow()
    {
        modelUserSpaceTemplate = bllUserSpaceTemplate.GetModel(Id);
        txtName.Text = modelUserSpaceTemplate.Name;
        txtImage.Text = modelUserSpaceTemplate.Image;
        txtFolder.Text = modelUserSpaceTemplate.Folder;
        string UserGroup = modelUserSpaceTemplate.UserGroup;
        for (int i = 0; i < CheckUserGroup.Items.Count; i++)
        {
            // Searching for the Id wrapped in commas keeps group 1 from matching ",12,". For
            // example, ",1,3," ticks groups 1 and 3 only.
            if (UserGroup.IndexOf("," + CheckUserGroup.Items[i].Value + ",") != -1) CheckUserGroup.Items[i].Selected = true;
        }
        RadIsShow.SelectedValue = modelUserSpaceTemplate.IsShow.ToString();
    }

    /// <summary>
    /// Each empty name, image or folder field is reported through AdminMsg with code 0 and a back
    /// link.
    /// </summary>
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入模板名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtImage.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请上传模板图片</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtFolder.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入模板文件夹</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
}
