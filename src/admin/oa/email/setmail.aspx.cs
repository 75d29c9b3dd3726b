/*
 * Serves the admin page for writing, editing, replying to and forwarding internal mail. Page_Load
 * reads Id and ClassId from the query string. When an Id is given on first load, GetShow fills the
 * form from the stored mail according to ClassId (1 edit, 2 reply, 3 forward). Button1_Click
 * serves both the draft button and the send button: it builds one M_Email from the form, stores
 * the sender's copy as TypeId 3 (draft) or 2 (sent), and on send adds one TypeId 1 record per
 * distinct recipient taken from the chosen departments and users. The same modelEmail instance is
 * reused for every insert, with only ReceiveId and TypeId changing between them.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using D.OA.BLL;
using D.OA.Model;
using System.Web.SessionState;
using B_Email = D.OA.BLL.B_Email; // D.BLL.B_Email 是邮件地址簿
using M_Email = D.OA.Model.M_Email;

public partial class admin_oa_email_setmail : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Logged-in administrator, filled in Page_Load; its AdminId becomes the sender and is used for
    /// the owner checks in GetShow and Button1_Click.
    /// </summary>
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();

    /// <summary>
    /// Shared mail model: GetShow replaces it with the stored mail, and Button1_Click fills it from
    /// the form and reuses it for every Add.
    /// </summary>
    B_Email bllEmail = new B_Email();
    M_Email modelEmail = new M_Email();

    /// <summary>
    /// Pager used only when sending, to list the administrators of each selected department.
    /// </summary>
    Pager page = new Pager();

    /// <summary>
    /// Mail id from the query string; 0, when absent or not a number, means a new mail.
    /// </summary>
    int Id = 0;

    /// <summary>
    /// Mode from the query string; it stays 0 when absent or not a number.
    /// </summary>
    int ClassId = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();//检测用户是否登录
        modelAdmin = bllAdmin.GetLoginModel();
       

        //Id
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A non-numeric Id is swallowed by the empty catch and leaves Id at 0, so the page
                // behaves as a fresh compose.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        //标识 1编辑拟撰 2回复 3转发
        if (!string.IsNullOrEmpty(Request.QueryString["ClassId"]))
        {
            try
            {
                ClassId = int.Parse(Request.QueryString["ClassId"]);
            }
            catch { }
        }

        // The form is filled only on the first request, so on postback the values typed by the
        // user stay in the controls.
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
            //样式
            P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";

            // Department and user name boxes are read-only in the browser.
            txtDepartment.Attributes.Add("readonly", "true");
            txtUser_Id.Attributes.Add("readonly", "true");

            // Default heading; GetShow overwrites it for edit, reply and forward.
            LitTitle.Text = "撰写邮件";
            if (Id != 0)
            {
                GetShow();
            }
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();

        // Comma-separated ids of the receiving departments and users, split into single ids when
        // sending.
        string ReceiveDepartmentId = txtDepartment_Id.Text.Trim();
        string ReceiveUserId = txtUser_Id.Text.Trim();

        modelEmail.Title = txtTitle.Text.Trim();
        modelEmail.ReceiveDepartment =txtDepartment.Text.Trim();
        modelEmail.ReceiveDepartmentId = ReceiveDepartmentId;
        modelEmail.ReceiveUser = txtUser.Text.Trim();
        modelEmail.ReceiveUserId = ReceiveUserId;
        // Content is stored HTML-encoded; GetShow decodes it when it loads the mail back.
        modelEmail.Content = Function.HtmlEncode(txtContent.Text);
        modelEmail.SendId =modelAdmin.AdminId;
        modelEmail.SendName = modelAdmin.TrueName;
        // ReceiveId 0 marks the sender's own copy; the per-recipient copies set it further down.
        modelEmail.ReceiveId = 0;
        modelEmail.SendTime = DateTime.Now;
        string SendFile = ListFile_Text.Text.Trim();

        modelEmail.IsRead = false;

        
        //去掉最后一个逗号   这么写是表示获取字符串中最后一个字符，这样就知道字符串中最后一个字符是不是逗号
        if (SendFile.EndsWith(((char)44).ToString()))
        {  
            // Drops one trailing comma, e.g. "a.doc,b.jpg," becomes "a.doc,b.jpg", so GetShow's
            // Split(',') yields no empty attachment item.
            SendFile = SendFile.Substring(0, SendFile.Length - 1);
        }
        modelEmail.SendFile = SendFile ;


        //判断是不是编辑 直接添加
        if (Id == 0)
        {
            //判断类型
            if (((Button)sender).ID == "Butdraft")
            {
                // New mail: the draft button stores a TypeId 3 copy and the send button a TypeId 2
                // copy.
                modelEmail.TypeId = 3;
            }
            else
            {
                modelEmail.TypeId =2;
            }
            bllEmail.Add(modelEmail);
        }
        else//如果是编辑
        {
            // In edit mode only the sender may overwrite the stored mail; other senders get the
            // failure message and nothing is saved.
            if (ClassId == 1 && bllEmail.GetModel(Id).SendId != modelAdmin.AdminId)
            {
                Function.AdminMsg(0, "<li>操作失败</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                return;
            }
           //判断类型
            if (((Button)sender).ID == "Butdraft")
            {
                // Edit mode updates the existing record in place under the same Id; a draft stays
                // TypeId 3.
                if (ClassId == 1)
                {
                    modelEmail.TypeId = 3;
                    modelEmail.Id = Id;
                    bllEmail.Update(modelEmail);
                }
            }
            else if (ClassId == 1)
            {
                // Sending an edited mail turns the same record into a TypeId 2 copy.
                modelEmail.TypeId =2;
                modelEmail.Id = Id;
                bllEmail.Update(modelEmail);
            }
            // Any ClassId other than 1, such as reply or forward, leaves the source mail untouched
            // and adds a new sender copy.
            if (ClassId != 1)
            {
                if (((Button)sender).ID == "Butdraft")
                {
                    modelEmail.TypeId = 3;
                }
                else
                {
                    modelEmail.TypeId = 2;
                }
                bllEmail.Add(modelEmail);
            }
        }
        // Drafts stop here; only the send button creates recipient copies.
        if (((Button)sender).ID == "Butdraft")
        {
            Function.AdminMsg(1, "<li>成功保存到草稿箱</li><li><a href='oa/email/draft.aspx'>进入草稿箱</a> <a href='oa/email/setmail.aspx'>继续发送</a></li>");
        } 
        else
        {
            // Holds ids that already got a copy, so a user who is in a selected department and is
            // also picked individually receives only one copy.
            System.Collections.ArrayList als = new System.Collections.ArrayList();

            //发送时循环部门的
            if (ReceiveDepartmentId.Length > 0)
            {
                string strWhere = string.Empty;
                DataTable dt = new DataTable();
                DataTable dtUser = new DataTable();
                // Lists D_Admin rows; the very large page size makes page 1 hold every matching
                // administrator.
                page.tableName = "D_Admin";
                page.Id = "AdminId";
                page.strOrder = "AdminId desc";
                page.pageSize = 10000000;
                page.pageIndex = 1;
                string[] s = ReceiveDepartmentId.Split(',');


                for (int i = 0; i < s.Length; i++)
                {
                    // Filter in the Pager's own syntax that selects administrators of this
                    // department, e.g. "DepartmentId[int](=)5".
                    strWhere = "DepartmentId[int](=)" + s[i];
                    dt = page.GetWhereTable(strWhere);
                    dtUser = page.GetPage(dt);

                    for (int j = 0; j < dtUser.Rows.Count; j++)
                    {
                        if (als.IndexOf(dtUser.Rows[j]["AdminId"].ToString()) == -1)
                        {
                            als.Add(dtUser.Rows[j]["AdminId"].ToString());
                            //定义 
                            modelEmail.ReceiveId = int.Parse(dtUser.Rows[j]["AdminId"].ToString());
                            modelEmail.TypeId = 1;
                            bllEmail.Add(modelEmail);
                        }
                    }
                }

            }
            //发送个人的
            string[] strUser = ReceiveUserId.Split(',');
            if (ReceiveUserId.Length > 0)
            {
                for (int i = 0; i < strUser.Length; i++)
                {
                    // Skips users already reached through a department or listed twice.
                    if (als.IndexOf(strUser[i].ToString()) == -1)
                    {
                        als.Add(strUser[i].ToString());
                        modelEmail.ReceiveId = int.Parse(strUser[i].ToString());
                        modelEmail.TypeId = 1;
                        bllEmail.Add(modelEmail);
                    }
                }
            }

            als.Clear();

            Function.AdminMsg(1, "<li>成功发送邮件</li><li><a href='oa/email/send.aspx'>进入发件箱</a> <a href='oa/email/setmail.aspx'>继续发送</a></li>");
        }
       
    }
    #region //判断信息是否符合///
    /// <summary>
    /// Shows an error message when the trimmed title is empty.
    /// </summary>
    private void Exists()
    {
        //标题
        if (txtTitle.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入邮件标题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    #endregion

    #region //显示信息/
    private void GetShow()
    {
        // Loads the mail chosen by Id into the shared model.
        modelEmail = bllEmail.GetModel(Id);
        // Only the sender or the recipient of the stored record may open it on this page.
        if (modelEmail.SendId != modelAdmin.AdminId && modelEmail.ReceiveId != modelAdmin.AdminId)
        {
            Function.AdminMsg(0, "<li>操作失败</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            return;
        }
        switch (ClassId)
        {
            //编辑
            case 1:
                LitTitle.Text = "编辑邮件";
                // Only draft (3) and sent (2) copies can be edited; any other TypeId gets the
                // failure message.
                if (modelEmail.TypeId == 3 || modelEmail.TypeId == 2)
                {
                    txtTitle.Text = modelEmail.Title;
                    txtDepartment.Text = modelEmail.ReceiveDepartment;
                    txtDepartment_Id.Text = modelEmail.ReceiveDepartmentId;
                    txtUser.Text = modelEmail.ReceiveUser;
                    txtUser_Id.Text = modelEmail.ReceiveUserId;
                    // Decoding reverses the HtmlEncode applied in Button1_Click.
                    txtContent.Text = Function.HtmlDecode(modelEmail.Content);

                    // The hidden text box keeps the comma list that Button1_Click saves again, and
                    // the list box shows one item per file.
                    string SendFile = modelEmail.SendFile;
                    ListFile_Text.Text = SendFile;
                    if (SendFile.Length > 0)
                    {
                        string[] s = SendFile.Split(',');
                        for (int i = 0; i < s.Length; i++)
                        {
                            ListFile.Items.Add(new ListItem(s[i], s[i]));
                        }
                    }
                }
                else
                {
                    Function.AdminMsg(0, "<li>操作失败</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                }
                break;
            //回复
            case 2:
                LitTitle.Text = "回复邮件";
                txtTitle.Text = "回复：" + modelEmail.Title;
                // A reply goes only to the original sender, so both the name box and the hidden id
                // box are filled.
                txtUser.Text = modelEmail.SendName;
                txtUser_Id.Text =modelEmail.SendId.ToString();
                // The original content is appended below a separator line as the quoted text.
                txtContent.Text = "<br><br><br>------------------ 原始邮件 ------------------" + Function.HtmlDecode(modelEmail.Content);
                break;
            //转发
            case 3:
                LitTitle.Text = "转发邮件";
                txtTitle.Text = "转发：" + modelEmail.Title;
                txtContent.Text = Function.HtmlDecode(modelEmail.Content);
                // A forward keeps the content and attachments but leaves the recipients empty.
                string SendFile2 = modelEmail.SendFile;
                ListFile_Text.Text = SendFile2;
                if (SendFile2.Length > 0)
                {
                    string[] s = SendFile2.Split(',');
                    for (int i = 0; i < s.Length; i++)
                    {
                        ListFile.Items.Add(new ListItem(s[i], s[i]));
                    }
                }
                break;
        }
    }
    #endregion

    #region ==========asp.net 2.0 中default.aspx.cs头部需要添加如下代码==========
    /// <summary>
    /// 用Profile代替Session
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        // Returns the request's profile typed as DefaultProfile and hides the base Page member.
        get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
    }

    /// <summary>
    /// 用Context.ApplicationInstance代替Application
    /// </summary>
    protected new System.Web.HttpApplication ApplicationInstance
    {
        // Returns the HttpApplication of the current request and hides the base member.
        get { return this.Context.ApplicationInstance; }
    }
    #endregion
}
