/*
 * Sends a system message from the administrator to all users, to checked user groups, or to a
 * comma-separated list of user names. Page_Load loads the site settings on every request and, on
 * first load, sets up the editor and the group list. Button1_Click fills a single M_Message and
 * calls Add once for all users, once per checked group, or once per name that resolves to a user.
 * Between calls only the recipient fields change. Progress is reported through B_Create, and the
 * response is ended afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class admin_message_SetMessage : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_UserGroup bllUserGroup = new D.BLL.B_UserGroup();
    D.BLL.B_Message bllMessage = new D.BLL.B_Message();
    D.Model.M_Message modelMessage = new D.Model.M_Message();
    D.BLL.B_Create bllCreate = new D.BLL.B_Create();
    D.Common.Pager page = new D.Common.Pager();
    D.BLL.B_User bllUser = new D.BLL.B_User();
    D.Model.M_User modelUser = new D.Model.M_User();
    D.BLL.B_Site bllSite =new D.BLL.B_Site();
    D.Model.M_Site modelSite = new D.Model.M_Site();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Message");
        // This is loaded outside the IsPostBack check because Button1_Click needs UploadFolder on
        // postback.
        modelSite = bllSite.GetModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            string Editor = modelSite.Editor;
            switch (Editor)
            {
                case "fckeditor":
                    // With fckeditor the plain textbox is hidden and the editor output from
                    // LitJs/LitContent is shown instead.
                    txtContent.Style.Add("display", "none");
                    break;
            }
            // The returned string holds two parts separated by '☂': the script goes to LitJs and
            // the editor markup goes to LitContent.
            string SelEditor = D.BLL.B_Common.getEditorHTML("txtContent", "99%", "400px", "user|0");
            LitJs.Text = SelEditor.Split('☂')[0];
            LitContent.Text = SelEditor.Split('☂')[1];
            BindUserGroup();
        }
    }
    private void BindUserGroup()
    {
        dlGroupIdStr.DataSource = bllUserGroup.GetAll();
        dlGroupIdStr.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllCreate.beginProgress();
        bllCreate.setProgress(0);
        // SendId 0 is what the message list and the recycle bin filter on.
        modelMessage.SendId = 0;
        modelMessage.Sender = "系统管理员";
        modelMessage.SendDel = 0;
        modelMessage.Title = txtTitle.Text.Trim();
        string content = D.Common.Function.HtmlEncode(txtContent.Text);
        string FilePath = D.Common.Param.ApplicationRootPath + "/" + modelSite.UploadFolder + "/user";
        // FilePath is used as a case-insensitive regex pattern. Links to files under
        // UploadFolder/user are rewritten to the {@ModelPicPath} placeholder, so
        // "<root>/upload/user/a.jpg" becomes "{@ModelPicPath}/a.jpg" when UploadFolder is
        // "upload".
        content = System.Text.RegularExpressions.Regex.Replace(content, FilePath, "{@ModelPicPath}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        modelMessage.Content = content;
        modelMessage.ReceiveDel = 0;
        modelMessage.IsRead = false;
        modelMessage.AddTime = DateTime.Now;
        modelMessage.DeleteUser = string.Empty;
        modelMessage.ReadUser = string.Empty;
        if (RadAllUser.Checked)
        {
            modelMessage.UserGroupId = 0;
            modelMessage.IsAllUser = true;
            modelMessage.ReceiveId = 0;
            modelMessage.Receiver = "所有用户";
            // For all users, a single record is added with UserGroupId 0 and ReceiveId 0.
            bllMessage.Add(modelMessage);
        }
        else if (RadUserGroup.Checked)
        {
            if (dlGroupIdStr.Items.Count > 0)
            {
                modelMessage.IsAllUser = false;
                modelMessage.ReceiveId = 0;
                modelMessage.Receiver = "指定用户组";
                for (int i = 0; i < dlGroupIdStr.Items.Count; i++)
                {
                    if (((CheckBox)dlGroupIdStr.Items[i].FindControl("CheckBox1")).Checked)
                    {
                        modelMessage.UserGroupId = int.Parse(((HiddenField)dlGroupIdStr.Items[i].FindControl("hidGroupId")).Value);
                        // The same model object is added once per checked group, with only
                        // UserGroupId changing between calls.
                        bllMessage.Add(modelMessage);
                    }
                }
            }
        }
        else
        {
            // For example, "a, b" gives "a" and "b" after trimming; an empty box still yields one
            // empty name, which is looked up like any other.
            string[] arrUserName = txtUserName.Text.Trim().Split(',');
            if (arrUserName.Length > 0)
            {
                for (int i = 0; i < arrUserName.Length; i++)
                {
                    arrUserName[i] = arrUserName[i].Trim();
                    modelUser = bllUser.GetModel(arrUserName[i]);
                    // Names with no matching user are skipped without any message.
                    if (modelUser != null)
                    {
                        modelMessage.UserGroupId = 0;
                        modelMessage.IsAllUser = false;
                        modelMessage.ReceiveId = modelUser.UserId;
                        modelMessage.Receiver = arrUserName[i];
                        bllMessage.Add(modelMessage);
                    }
                }
            }
        }
        // Progress jumps straight from 0 to 100, since the sends are not counted.
        bllCreate.setProgress(100);
        bllCreate.OtherFinishProgress("<div style=\"padding-left:10px;float:left\">发送完成</div> <div style=\"padding-left:10px;float:left\"><a href=\"messagelist.aspx\">返回列表</a></div> <div style=\"padding-left:10px;float:left\"><a href=\"setmessage.aspx\">继续发送</a></div>");
        bllCreate.ClearHashTable();
        // Ending the response here keeps the normal page render from following the progress
        // output.
        Response.End();
    }
    private void Exists()
    {
        // These checks require a title and content, and require user names only when RadUserName
        // is selected; they report through UserMsg.
        if (txtTitle.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入主题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtContent.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入内容</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (RadUserName.Checked && txtUserName.Text.Trim().Length == 0) D.Common.Function.UserMsg(0, "<li>请输入用户名</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
}
