/*
 * Sends one message to each address in a textarea list and counts the successes and failures. On
 * the first request, Page_Load fills the subject and the save-address checkbox from the site
 * settings and sets up the editor. It also preloads the body from the site's email template file
 * when that file exists. Button1_Click sends to each address in turn inside its own try/catch,
 * optionally stores new addresses, and reports the two counts.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Common;
using D.BLL;
using D.Model;
using System.IO;

/// <summary>
/// 批量发送邮件
/// </summary>
public partial class admin_other_SendMailMore : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Mail bllMail = new B_Mail();
    private B_Site bllSite = new B_Site();
    private M_Site modelSite = new M_Site();
    private B_Email bllEmail = new B_Email();
    private M_Email modelEmail = new M_Email();
    B_TemplateProgram bllTemplateProgram = new B_TemplateProgram();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Email");

        modelSite = bllSite.GetModel();
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            this.txtSubject.Text = modelSite.EmailSubject;
            this.SaveEamilAddress.Checked = modelSite.SaveEmailAddress;

            switch (modelSite.Editor)
            {
                case "fckeditor":
                    txtBody.Style.Add("display", "none");
                    break;
            }

            //控件赋值
            string EditorHtml = B_Common.getEditorHTML("txtBody", "99%", "400px", "info|0");
            // The part before '☂' goes to LitJs and the part after it to LitContent; a result with
            // no '☂' makes the [1] index throw.
            LitJs.Text = EditorHtml.Split('☂')[0];
            LitContent.Text = EditorHtml.Split('☂')[1];

            // The path joins the root, the template folder, the folder name from GetUseFolderName
            // and EmailTemplate, with no separator between the last two.
            string filePath = Server.MapPath(Param.ApplicationRootPath + "/" + modelSite.TemplateFolder + "/" + bllTemplateProgram.GetUseFolderName() + modelSite.EmailTemplate);
            if (File.Exists(filePath))
            {
                StreamReader sr = new StreamReader(filePath, Encoding.GetEncoding("UTF-8"));
                txtBody.Text = sr.ReadToEnd();
                sr.Close();
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string[] FixedArray = txtToMail.Text.Replace("\r\n", ",").Split(',');
        int i = 0;
        int Failure = 0;

        try
        {
            for (int j = 0; j < FixedArray.Length; j++)
            {
                try
                {
                    bllMail.Body = txtBody.Text;
                    bllMail.Subject = txtSubject.Text;
                    bllMail.ToMail = FixedArray[j];
                    bllMail.Send();

                    // An address is saved only after Send returns and only if it is not stored
                    // yet. The single modelEmail instance is reused for each Add.
                    if (SaveEamilAddress.Checked && !bllEmail.Exists(FixedArray[j]))
                    {
                        modelEmail.Email = FixedArray[j];
                        modelEmail.AddTime = DateTime.Now;
                        bllEmail.Add(modelEmail);
                    }

                    i = i + 1;
                }
                catch
                {
                    // An exception from Send or from saving lands here, so a sent message whose
                    // address fails to save still counts as a failure.
                    Failure = Failure + 1;
                }
            }

            Function.AdminMsg(1, "<li>成功发送邮件" + i + "封，发送失败邮件："
                + Failure + "封</li><li><a href='other/sendmailMore.aspx'>继续发送邮件</a></li>", false);
        }
        catch (Exception ex)
        {
            Function.AdminMsg(0, "<li>" + ex.Message + "</li><li><a href='other/sendmail.aspx'>从新发送邮件</a></li>");
        }
    }
}
