/*
 * Shows a single notice, chosen by the "Id" query value, to a logged-in user. On first load it
 * fills in the title, publisher and publish date. It HTML-decodes the stored content before
 * placing it in the literal, so the content renders as markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;

public partial class user_other_ShowNotice : System.Web.UI.Page
{
    /// <summary>
    /// Stays 0 when "Id" is absent or not an integer.
    /// </summary>
    private int Id;

    B_User bllUser = new B_User();
    D.Model.M_User modelUser = new D.Model.M_User();

    B_Notice bllNotice = new B_Notice();
    D.Model.M_Notice modelNotice = new D.Model.M_Notice();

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

            modelNotice = bllNotice.GetModel(Id);
            LitTitle.Text = modelNotice.Title;
            LitAddUser.Text = "<span>发布人：" + modelNotice.AddUser + "</span>";
            // The publish date is shown as yyyy-MM-dd, indented 20px from the publisher span.
            LitAddTime.Text = "<span style=\"margin-left:20px;\">发布时间：" + modelNotice.AddTime.ToString("yyyy-MM-dd") + "</span>";
            LitContent.Text = D.Common.Function.HtmlDecode(modelNotice.Content);
        }
    }
}
