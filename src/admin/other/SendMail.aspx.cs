/*
 * Sends a single e-mail from the admin area and can record the recipient in the address book. Site
 * settings are loaded on every request. On first load they fill the default subject, the "save
 * address" choice and the editor markup, and the body is pre-filled from the site's e-mail
 * template file when that file exists. The button handler sends the mail and, only after a
 * successful send, stores the address.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_other_SendMail : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Literal LitJs;
    protected Image P_Go;
    protected ScriptManager ScriptManager1;
    protected AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender1;
    protected TextBox txtToMail;
    protected CheckBox SaveEamilAddress;
    protected TextBox FilePicPath;
    protected TextBox txtSubject;
    protected TextBox txtBody;
    protected Literal LitContent;
    protected Button Button1;
    protected HtmlForm form1;
    B_Admin bllAdmin = new B_Admin();
    B_Mail bllMail = new B_Mail();
    B_Site bllSite = new B_Site();
    M_Site modelSite = new M_Site();
    B_Email bllEmail = new B_Email();
    M_Email modelEmail = new M_Email();
    B_TemplateProgram bllTemplateProgram = new B_TemplateProgram();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Email");
        // Loaded before the postback check, so modelSite is also filled when the button handler
        // runs.
        modelSite = bllSite.GetModel();
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            txtSubject.Text = modelSite.EmailSubject;
            SaveEamilAddress.Checked = modelSite.SaveEmailAddress;
            // With the fckeditor editor the plain text box is hidden, and the injected editor
            // takes its place.
            switch (modelSite.Editor)
            {
                case "fckeditor":
                    txtBody.Style.Add("display", "none");
                    break;
            }
            // The returned string holds two parts split by '☂'. The first is script for LitJs and
            // the second is editor markup for LitContent.
            string EditHtml = B_Common.getEditorHTML("txtBody", "99%", "400px", "info|0");
            LitJs.Text = EditHtml.Split('☂')[0];
            LitContent.Text = EditHtml.Split('☂')[1];
            // The template path is built as root / TemplateFolder / the active template folder
            // name / EmailTemplate. If the file is missing, the body stays empty.
            string templates = Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + modelSite.EmailTemplate);
            if (File.Exists(templates))
            {
                StreamReader Tsr = new StreamReader(templates, System.Text.Encoding.GetEncoding("UTF-8"));
                txtBody.Text = Tsr.ReadToEnd();
                Tsr.Close();
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            // The body is sent as the editor posted it. The recipient is trimmed.
            bllMail.Body = txtBody.Text;
            bllMail.Subject = txtSubject.Text;
            bllMail.ToMail = txtToMail.Text.Trim();
            bllMail.Send();
            // Reached only if Send did not throw, so a failed send never saves the address. The
            // Exists check keeps an address from being stored twice.
            if (SaveEamilAddress.Checked && !bllEmail.Exists(txtToMail.Text.Trim()))
            {
                modelEmail.Email = txtToMail.Text.Trim();
                modelEmail.AddTime = DateTime.Now;
                bllEmail.Add(modelEmail);
            }
            Function.AdminMsg(1, "<li>成功发送邮件到：" + txtToMail.Text.Trim() + "</li><li><a href='other/sendmail.aspx'>继续发送邮件</a></li>", false);
        }
        catch (Exception ex)
        {
            // Any failure, whether in sending or in saving the address, shows the exception
            // message with a link back to the form.
            Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='other/sendmail.aspx'>从新发送邮件</a></li>");
        }
    }
}
