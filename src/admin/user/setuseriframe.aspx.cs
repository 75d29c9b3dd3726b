/*
 * Adds or edits a user navigation entry. An Id query value that is 0, missing or not an integer
 * means add. Otherwise GetShow fills the form on the first load, and saving updates that record.
 * Button1_Click calls Exists to check the template, left and right fields, then builds the model
 * from the form. HTML is stored through Encode, which GetShow reverses with Decode. After saving,
 * the page shows a message whose links carry the record's Id.
 */
using System;
using System.Data.SqlClient;
using NineRays.WebControls;
using D.Common;

public partial class admin_user_setuseriframe : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_UserIframe bllUserIframe = new D.BLL.B_UserIframe();
    D.Model.M_UserIframe modelUserIframe = new D.Model.M_UserIframe();
    /// <summary>
    /// Record id. A value of 0 selects add mode in Button1_Click and skips GetShow.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Called without a right name, unlike the other pages here.
        bllAdmin.CheckIsLogin();
        if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0) GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        modelUserIframe.Name = txtName.Text.Trim();
        modelUserIframe.CssName = txtCssName.Text.Trim();
        modelUserIframe.ParentId = 0;
        modelUserIframe.Template = txtTemplate.Text;
        // Html is stored encoded and GetShow decodes it, so the two sides must keep using the
        // matching pair.
        modelUserIframe.Html = D.Common.Function.Encode(txtHtml.Text);
        modelUserIframe.LeftUrl = txtLeft.Text;
        modelUserIframe.RightUrl = txtRight.Text;
        modelUserIframe.AddTime = System.DateTime.Now;
        modelUserIframe.UpdateTime = System.DateTime.Now;
        // SelectedValue must parse as an integer. GetShow sets it back from Aspxcs.ToString().
        modelUserIframe.Aspxcs = int.Parse(RadAspxcs.SelectedValue);

        if (Id == 0)
        {
            // Add returns the new record's id, which replaces 0 so the message links point to the
            // new record, e.g. ?Id=5 and ?ParentId=5.
            Id = bllUserIframe.Add(modelUserIframe);
            D.Common.Function.AdminMsg(1, "<li>成功添加用户导航</li><li><a href='user/useriframelist.aspx'>用户导航列表</a> <a href='user/setuseriframe.aspx?Id=" + Id + "'>修改用户导航</a> <a href='user/setuseriframe.aspx'>继续添加</a></li><li><a href='user/useriframeleftlist.aspx?ParentId=" + Id + "'>进入左侧导航列表</a></li>");
        }
        else
        {
            // The model is rebuilt from the form, so the id must be set on it for Update to target
            // the existing record.
            modelUserIframe.Id = Id;
            bllUserIframe.Update(modelUserIframe);
            D.Common.Function.AdminMsg(1, "<li>成功修改用户导航</li><li><a href='user/useriframelist.aspx'>用户导航列表</a> <a href='user/setuseriframe.aspx?Id=" + Id + "'>修改用户导航</a> <a href='user/setuseriframe.aspx'>继续添加</a></li><li><a href='user/useriframeleftlist.aspx?ParentId=" + Id + "'>进入左侧导航列表</a></li>");
        }
    }

    private void GetShow()
    {
        // Loads the record and copies its fields into the form, decoding Html. Template, LeftUrl
        // and RightUrl are shown exactly as stored.
        modelUserIframe = bllUserIframe.GetModel(Id);
        txtName.Text = modelUserIframe.Name;
        txtCssName.Text = modelUserIframe.CssName;
        txtHtml.Text = D.Common.Function.Decode(modelUserIframe.Html);
        txtTemplate.Text = modelUserIframe.Template;
        txtLeft.Text = modelUserIframe.LeftUrl;
        txtRight.Text = modelUserIframe.RightUrl;
        RadAspxcs.SelectedValue = modelUserIframe.Aspxcs.ToString();
    }

    /// <summary>
    /// Checks that the template, left and right fields are not blank after trimming, and reports
    /// each blank one through AdminMsg.
    /// </summary>
    private void Exists()
    {
        if (txtTemplate.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请选择模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtLeft.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请设置Left默认链接</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        if (txtRight.Text.Trim().Length == 0)
            D.Common.Function.AdminMsg(0, "<li>请设置Right默认连接</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

    }
}
