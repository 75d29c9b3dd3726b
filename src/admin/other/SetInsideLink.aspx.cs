/*
 * Adds or edits an inside-link rule: a source word, the URL and title it links to, a priority, a
 * replace count, an open type and an enabled flag. Id 0 means add, and any other Id loads that
 * record into the form on first load and updates it on save. Button1_Click runs the Exists input
 * checks first, then copies the form into modelInsideLink and calls Add or Update. A success
 * message follows that links back to the list, to a blank form and to the saved record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
public partial class admin_other_SetInsideLink : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_InsideLink bllInsideLink = new B_InsideLink();
    /// <summary>
    /// This is taken from the query string and stays 0 when absent or not an integer, which puts
    /// the page in add mode.
    /// </summary>
    int Id;
    M_InsideLink modelInsideLink = new M_InsideLink();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("InsideLink");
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
            if (Id != 0)
            {
                GetShow();
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // This validates before the int.Parse calls below, which need the priority and
        // replace-count boxes to hold numbers.
        Exists();
        #region 实体赋值
        modelInsideLink.SourceWord = txtSourceWord.Text.Trim();
        modelInsideLink.Title = txtTitle.Text.Trim();
        modelInsideLink.URL = txtURL.Text.Trim();
        modelInsideLink.Priority = int.Parse(txtPriority.Text.Trim());
        modelInsideLink.ReplaceNum = int.Parse(txtReplaceNum.Text.Trim());
        modelInsideLink.OpenType = OpenType.SelectedValue;
        // bool.Parse accepts "True"/"False" in any case. GetShow writes the flag back with
        // bool.ToString, so the list item values must be those words.
        modelInsideLink.IsEnabled = bool.Parse(IsEnabled.SelectedValue);
        modelInsideLink.AddTime = DateTime.Now;
        // Both timestamps are set to the current time on every save, including updates.
        modelInsideLink.UpdateTime = DateTime.Now;
        #endregion
        if (Id == 0)
        {
            // Add returns the new record's Id, which is used in the "modify" link of the success
            // message.
            Id = bllInsideLink.Add(modelInsideLink);
            Function.AdminMsg(Tips.Success, "<li>成功添加站内连接</li><li><a href='other/InsideLinkList.aspx'>返回站内连接列表</a> <a href='other/SetInsideLink.aspx'>继续添加</a> <a href='other/SetInsideLink.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
        else
        {
            // The Id from the query string is written onto the model so Update targets the record
            // that was loaded.
            modelInsideLink.Id = Id;
            bllInsideLink.Update(modelInsideLink);
            Function.AdminMsg(Tips.Success, "<li>成功修改站内连接</li><li><a href='other/InsideLinkList.aspx'>返回站内连接列表</a> <a href='other/SetInsideLink.aspx'>继续添加</a> <a href='other/SetInsideLink.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
    }
    private void GetShow()
    {
        modelInsideLink = bllInsideLink.GetModel(Id);
        txtSourceWord.Text = modelInsideLink.SourceWord;
        txtTitle.Text = modelInsideLink.Title;
        txtURL.Text = modelInsideLink.URL;
        txtPriority.Text = modelInsideLink.Priority.ToString();
        txtReplaceNum.Text = modelInsideLink.ReplaceNum.ToString();
        OpenType.SelectedValue = modelInsideLink.OpenType;
        IsEnabled.SelectedValue = modelInsideLink.IsEnabled.ToString();
    }
    /// <summary>
    /// Checks that the source word, URL, priority and replace count are non-empty, and that the
    /// last two pass Function.CheckNumber. The title is not checked.
    /// </summary>
    private void Exists()
    {
        if (txtSourceWord.Text.Trim().Length == 0)
            Function.AdminMsg(Tips.Error, "<li>请输入替换目标</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtURL.Text.Trim().Length == 0)
            Function.AdminMsg(Tips.Error, "<li>请输入链接地址</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtPriority.Text.Trim().Length == 0)
            Function.AdminMsg(Tips.Error, "<li>请输入优先级别</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!Function.CheckNumber(txtPriority.Text.Trim()))
            Function.AdminMsg(Tips.Error, "<li>优先级别必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtReplaceNum.Text.Trim().Length == 0)
            Function.AdminMsg(Tips.Error, "<li>请输入替换次数</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (!Function.CheckNumber(txtReplaceNum.Text.Trim()))
            Function.AdminMsg(Tips.Error, "<li>替换次数必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
}
