/*
 * Shows one email, chosen by the Id query value, to the signed-in admin. Page_Load checks the
 * login and loads the admin, then on first load GetShow fetches the email and compares the admin
 * with its receiver and sender. It then marks the email read, fills the title, sender, time and
 * content, and renders the attachment links stored in SendFile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using D.OA.BLL;
using D.OA.Model;
using D.BLL;
using D.Model;
using D.Common;
using B_Email = D.OA.BLL.B_Email; // D.BLL.B_Email 是邮件地址簿
using M_Email = D.OA.Model.M_Email;

public partial class admin_oa_email_readmail : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    M_Admin modelAdmin = new M_Admin();
    B_Email bllEmail = new B_Email();
    M_Email modelEmail = new M_Email();

    /// <summary>
    /// Stays 0 when the Id query value is missing or is not a valid integer.
    /// </summary>
    private int Id;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {        
        bllAdmin.CheckIsLogin();
        modelAdmin = bllAdmin.GetLoginModel();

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
            this.CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");

            this.P_Go.ImageUrl = "../../css/skin/" + Function.GetCssName() + "/images/p_go.gif";

            GetShow();
        }




    }

    void GetShow()
    {
        modelEmail = bllEmail.GetModel(Id);
        // Only an admin who is the email's receiver or sender passes this comparison; anyone else
        // gets the no-permission message.
        if (modelAdmin.AdminId != modelEmail.ReceiveId && modelAdmin.AdminId != modelEmail.SendId) Function.AdminMsg(0,"<li>无权查看</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

        // The reply link, which passes this Id with ClassId=2, appears only when the email has a
        // nonzero SendId.
        if (modelEmail.SendId != 0) LitRe.Text = "<a href=\"setmail.aspx?Id=" + Id + "&ClassId=2\">回复邮件</a>";
            
        //更新状态
        bllEmail.UpdateRead(Id);
        LitTitle.Text = modelEmail.Title;
        LitSendName.Text = modelEmail.SendName;
        LitSendTime.Text = modelEmail.SendTime.ToString();
        // Content is HTML-decoded and assigned to the Literal, so it renders as markup.
        LitContent.Text = Function.HtmlDecode(modelEmail.Content);

        string str = modelEmail.SendFile;//SendFile存储格式:原来文件名|实际文件名
        StringBuilder strBuilder = new StringBuilder();
        if (str.Length > 0)
        {
            // Entries are comma-separated, each in the form original name|stored name. For
            // example, a.doc|91.doc,b.jpg|92.jpg gives two rows, each linking the original name to
            // the upload folder's oa path plus the stored name.
            string[] strSplit = str.Split(',');
            string[] strFileName = null;
            strBuilder.AppendLine("<table width=\"100%\" cellpadding=\"4\" cellspacing=\"0\" border=\"0\">");
            for (int i = 0; i < strSplit.Length; i++)
            {
                strFileName = strSplit[i].Split('|');
                strBuilder.Append("<tr><td>");
                strBuilder.AppendLine("<a target=\"_blank\" href=\"" + Param.ApplicationRootPath + "/" + Function.GetUploadFolder() + "/oa/" + strFileName[1].ToString() + "\">" + strFileName[0].ToString() + "</a>");
                strBuilder.Append("</td></tr>");
            }
            strBuilder.Append("</table>");
        }
        // An empty SendFile leaves the builder empty, so LitFile renders nothing.
        LitFile.Text = strBuilder.ToString();
    }

   
}
