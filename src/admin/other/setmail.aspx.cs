/*
 * Adds or edits a stored mail account made of an SMTP server, an address and a password. Id 0
 * means add. A non-zero Id loads that row into the form on first load and sends later saves to
 * updateEmail. After saving, a success message links to the list, to a blank form and to the saved
 * record.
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
using D.Common;

public partial class admin_other_setmail : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Mail bllMail = new B_Mail();
    /// <summary>
    /// This comes from the query string and stays 0 when absent or not an integer.
    /// </summary>
    int Id;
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
            if (Id != 0)
            {
                GetShow();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string smtp = txtsmtp.Text.Trim();
        string email = txtemail.Text.Trim();
        string password = txtpassword.Text.Trim();
        if (Id == 0)
        {
            // addEmail returns the new Id, which the success message uses for its "modify" link.
            Id = bllMail.addEmail(smtp, email, password);
            Function.AdminMsg(Tips.Success, "<li>成功添加邮件地址</li><li><a href='other/emaillist.aspx'>返回邮件地址列表</a> <a href='other/setmail.aspx'>继续添加</a> <a href='other/setmail.aspx?Id=" + Id + "'>修改邮件</a></li>");
        }
        else
        {
            bllMail.updateEmail(Id, smtp, email, password);
            Function.AdminMsg(Tips.Success, "<li>成功修改邮件地址</li><li><a href='other/emaillist.aspx'>返回邮件地址列表</a> <a href='other/setmail.aspx'>继续添加</a> <a href='other/setmail.aspx?Id=" + Id + "'>修改邮件</a></li>");
        }
    }
    private void GetShow()
    {
        // The row is read by column name, so the result must include smtp, email and password.
        DataRow dr = bllMail.GetRow(Id);
        txtsmtp.Text = dr["smtp"].ToString();
        txtemail.Text = dr["email"].ToString();
        // The stored password is passed through Function.DesDecrypt before it is placed in the
        // text box.
        txtpassword.Text = Function.DesDecrypt(dr["password"].ToString());
    }
}
