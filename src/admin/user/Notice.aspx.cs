/*
 * Add-or-edit form for a notice. An Id in the query string selects edit mode. The first load fills
 * the form and sets up the configured rich-text editor, and Button1_Click writes the form back
 * through B_Notice. Id is read from the query string again on every request, so it is still set
 * when the button posts back, and Add or Update is chosen from it. Content is HTML-encoded when
 * saved and decoded when shown.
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

public partial class admin_user_Notice : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();

    B_Notice bllNotice = new B_Notice();
    M_Notice modelNotice = new M_Notice();

    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();

    /// <summary>
    /// Zero means a new notice. It stays zero when the query value is missing or not an integer,
    /// because the parse error is swallowed.
    /// </summary>
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {

        bllAdmin.CheckIsLogin("Notice");
        modelAdmin = bllAdmin.GetLoginModel();
        modelSite = bllSite.GetModel();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            txtAddUser.Text = modelAdmin.TrueName;
            txtAddTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd");

            string Editor = modelSite.Editor;
            switch (Editor)
            {
                case "fckeditor":
                    txtContent.Style.Add("display", "none");
                    break;
                default:
                    break;
            }
            // The returned string must hold the '☂' separator: the part before it goes to LitJs
            // and the part after it to LitContent. Without the separator the [1] index throws.
            string w = B_Common.getEditorHTML("txtContent", "99%", "400px", "user|0");
            LitJs.Text = w.Split('☂')[0];
            LitContent.Text = w.Split('☂')[1];
            if (Id != 0) GetShow();
        }

    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        modelNotice.Title = txtTitle.Text.Trim();
        modelNotice.Content = Function.HtmlEncode(txtContent.Text);
        modelNotice.State = int.Parse(RadState.SelectedValue);
        // Priority and AddTime are parsed directly, so text that is not a number or a date throws
        // here instead of giving a message.
        modelNotice.Priority = int.Parse(txtPriority.Text);
        modelNotice.AddUser = txtAddUser.Text;
        modelNotice.AddTime = DateTime.Parse(txtAddTime.Text);
        modelNotice.UpdateTime = System.DateTime.Now;
        modelNotice.PicPath = txtPicPath.Text;
        modelNotice.PicPath2 = txtPicPath2.Text;
        if (Id == 0)
        {
            // Add returns the new key, which replaces zero in Id so the edit link in the message
            // points at the record just created.
            Id = bllNotice.Add(modelNotice);
            Function.AdminMsg(1, "<li>成功添加公告</li><li><a href='user/noticelist.aspx'>返回公告列表</a> <a href='user/notice.aspx'>继续添加</a> <a href='user/notice.aspx?id=" + Id + "'>修改公告</a></li>");
        }
        else
        {
            modelNotice.Id = Id;
            bllNotice.Update(modelNotice);
            Function.AdminMsg(1, "<li>成功修改公告</li><li><a href='user/noticelist.aspx'>返回公告列表</a> <a href='user/notice.aspx'>继续添加</a> <a href='user/notice.aspx?id=" + Id + "'>修改公告</a></li>");
        }

    }

    private void GetShow()
    {
        modelNotice = bllNotice.GetModel(Id);
        txtTitle.Text = modelNotice.Title;
        txtContent.Text = Function.HtmlDecode(modelNotice.Content);
        txtPriority.Text = modelNotice.Priority.ToString();
        txtAddUser.Text = modelNotice.AddUser;
        txtAddTime.Text = modelNotice.AddTime.ToString("yyyy-MM-dd");
        RadState.SelectedValue = modelNotice.State.ToString();
        txtPicPath.Text = modelNotice.PicPath;
        txtPicPath2.Text = modelNotice.PicPath2;

    }
}
