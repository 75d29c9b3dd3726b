/*
 * Adds or edits a memo for the logged-in user. An "Id" query value selects edit mode: on first
 * load GetShow fills the form from the stored memo, and on submit the update runs only if the memo
 * belongs to the current user. Without an Id a new memo is added, and its new id goes into the
 * follow-up links. Button1_Click runs the Exists checks first, then builds the model from the form
 * fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class user_other_SetNotandum : System.Web.UI.Page
{
    B_Notandum bllNotandum = new B_Notandum();
    D.Model.M_Notandum modelNotandum = new D.Model.M_Notandum();

    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    /// <summary>
    /// Memo id from the query string. A value of 0 means add, and a non-numeric value leaves it at
    /// 0.
    /// </summary>
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            this.CssName.Attributes.Add("href", "../" + B_User.GetCssName(modelUser));
            this.P_Go.ImageUrl = "../images/control_fastforward_blue.gif";

            if (Id != 0)
                GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Exists reports a missing title, content or date, or a day count that is not an integer,
        // through UserMsg before the form is read.
        Exists();

        modelNotandum.Title = D.Common.Function.Encode(txtTitle.Text.Trim());
        modelNotandum.Content = D.Common.Function.Encode(txtContent.Text);
        // DateTime.Parse and int.Parse throw on text they cannot read, so these lines expect the
        // date and day boxes to hold valid values.
        modelNotandum.Date = DateTime.Parse(txtDate.Text);
        modelNotandum.Day = int.Parse(txtDay.Text.Trim());
        // AdminId is always 0 here; the owner is recorded as the current user's id.
        modelNotandum.AdminId = 0;
        modelNotandum.UserId = modelUser.UserId;
        modelNotandum.IsRead = bool.Parse(IsRead.SelectedValue);
        modelNotandum.AddTime = DateTime.Now;
        modelNotandum.UpdateTime = DateTime.Now;

        if (Id == 0)
        {
            // Add returns the new record's id, which the success message uses for its edit link.
            Id = bllNotandum.Add(modelNotandum);
            D.Common.Function.UserMsg(1, "<li>添加成功</li><li><a href='other/NotandumList.aspx'>返回列表</a> <a href='other/SetNotandum.aspx?Id=" + Id + "'>修改信息</a> <a href='other/SetNotandum.aspx'>继续添加</a></li>");
        }
        else
        {
            // The stored memo's owner is compared with the current user. On a mismatch the handler
            // returns before Update, so an id owned by another user is not changed.
            if (bllNotandum.GetModel(Id).UserId != modelUser.UserId)
            {
                D.Common.Function.UserMsg(0, "<li>权限读取错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                return;
            }
            // The id must be set on the model before Update, because the form fields carry no id.
            modelNotandum.Id = Id;
            bllNotandum.Update(modelNotandum);

            D.Common.Function.UserMsg(1, "<li>修改成功</li><li><a href='other/NotandumList.aspx'>返回列表</a> <a href='other/SetNotandum.aspx?Id=" + Id + "'>修改信息</a> <a href='other/SetNotandum.aspx'>继续添加</a></li>");
        }
    }

    private void Exists()
    {
        if (txtTitle.Text.Trim().Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>请输入主题</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        }
        if (txtContent.Text.Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>请输入内容</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        }
        if (txtDate.Text.Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>请选择日期</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        int dayValue;
        // The advance-reminder day count must parse as an integer. For example, "3" passes, while
        // an empty box or "3.5" is reported.
        if (!int.TryParse(txtDay.Text.Trim(), out dayValue))
        {
            D.Common.Function.UserMsg(0, "<li>请输入提前提醒天数，默认为0</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    /// <summary>
    /// Loads the memo by Id, checks its owner against the current user, then copies its fields into
    /// the form. The date is shown as yyyy-MM-dd, and the read flag as its bool text, which must
    /// match a value in the IsRead list.
    /// </summary>
    private void GetShow()
    {
        modelNotandum = bllNotandum.GetModel(Id);

        if (modelNotandum.UserId != modelUser.UserId)
            D.Common.Function.UserMsg(0, "<li>权限读取错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        txtTitle.Text = modelNotandum.Title;
        txtDate.Text = modelNotandum.Date.ToString("yyyy-MM-dd");
        txtDay.Text = modelNotandum.Day.ToString();
        txtContent.Text = modelNotandum.Content;
        IsRead.SelectedValue = modelNotandum.IsRead.ToString();
    }
}
