/*
 * Lets a logged-in user create or edit their personal space: the title, template, visibility, a
 * code field and, when the site allows it, a subdomain. Page_Load loads the user, site and
 * site-user settings on every request, and fills the form only on the first request. Button1_Click
 * runs the Exists checks, copies the form into a space model, then updates the stored record if
 * the user already has one or adds a new one.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class user_userspace_setuserspace : System.Web.UI.Page
{
    private D.BLL.B_User bllUser = new D.BLL.B_User();
    private D.Model.M_User modelUser = new D.Model.M_User();
    private D.BLL.B_UserSpace bllUserSpace = new D.BLL.B_UserSpace();
    /// <summary>
    /// A fresh instance is built for each request, so on a postback it holds only the values
    /// Button1_Click copies from the form.
    /// </summary>
    private D.Model.M_UserSpace modelUserSpace = new D.Model.M_UserSpace();
    private D.UserSpace.BLL.B_Template bllTemplate = new D.UserSpace.BLL.B_Template();
    private D.UserSpace.Model.M_Template modelTemplate = new D.UserSpace.Model.M_Template();

    private D.BLL.B_Site bllSite = new D.BLL.B_Site();
    private D.Model.M_Site modelSite = new D.Model.M_Site();  //站点信息

    private D.BLL.B_SiteUser bllSiteUser = new D.BLL.B_SiteUser();
    private D.Model.M_SiteUser modelSiteUser = new D.Model.M_SiteUser();

    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected TextBox txtTitle;
    protected TextBox txtId;
    protected TextBox txtDomain;
    protected Literal Literal1;
    protected HtmlTableRow divdomain;
    protected TextBox txtTemplateId;
    protected TextBox txtTemplate;
    protected RadioButtonList RadioIsShow;
    protected TextBox txtCode;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

        bllUser.CheckIsLogin();
        modelUser = bllUser.GetLoginModel();
        // Runs on postbacks too, because Exists reads modelSiteUser and Button1_Click reads
        // modelUser.
        modelSite = bllSite.GetModel();
        modelSiteUser = bllSiteUser.GetModel();

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../" + D.BLL.B_User.GetCssName(modelUser));
            P_Go.ImageUrl = "../images/control_fastforward_blue.gif";
            string pageUrl = Regex.Replace(modelSite.Domain, "http://", "", RegexOptions.IgnoreCase); ;
            string[] myPageUrl = pageUrl.Split('.');
            if (myPageUrl.Length > 2)
            {
                Literal1.Text = pageUrl.Substring(myPageUrl[0].Length, pageUrl.Length - myPageUrl[0].Length);
            }
            else { Literal1.Text = pageUrl; }

            // The domain row is only hidden here; Exists skips domain validation under the same
            // SpaceDomain flag.
            if (!modelSiteUser.SpaceDomain)
            {
                divdomain.Attributes.Add("style", "display:none");
            }
            txtTemplate.Attributes.Add("readonly", "");
            modelUserSpace = bllUserSpace.GetModel(modelUser.UserId);
            if (modelUserSpace != null)
            {
                txtTitle.Text = modelUserSpace.Title;
                RadioIsShow.SelectedValue = modelUserSpace.IsShow.ToString();
                txtTemplateId.Text = modelUserSpace.TemplateId.ToString();
                modelTemplate = bllTemplate.GetModel(modelUserSpace.TemplateId);
                if (modelTemplate != null)
                {
                    txtTemplate.Text = modelTemplate.Name;
                }

                // Holds "1" when a space record exists and "0" when it does not.
                txtId.Text = "1";
                // Code is passed through Encode for display and through Decode when saved, so the
                // two calls must stay paired.
                txtCode.Text = D.Common.Function.Encode(modelUserSpace.Code);
                txtDomain.Text = modelUserSpace.Domain;
                // Once a domain has been saved, the box becomes read-only in the browser.
                if (modelUserSpace.Domain.Length > 0)
                {
                    txtDomain.Attributes.Add("readonly", "");
                }
            }
            else
            {
                // A user with no space starts with their nickname as the title and template id 0.
                txtTitle.Text = modelUser.NickName;
                txtTemplateId.Text = "0";
                txtId.Text = "0";
            }
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();

        modelUserSpace.Title = txtTitle.Text.Trim();
        // Int32.Parse throws a FormatException if the template id or the selected radio value is
        // not numeric.
        modelUserSpace.TemplateId = Int32.Parse(txtTemplateId.Text);
        modelUserSpace.IsShow = Int32.Parse(RadioIsShow.SelectedValue);
        modelUserSpace.UserId = modelUser.UserId;
        modelUserSpace.AddTime = System.DateTime.Now;
        modelUserSpace.Code = D.Common.Function.Decode(txtCode.Text);
        modelUserSpace.Domain = txtDomain.Text.Trim().ToLower();

        // 设置空间
        if (bllUserSpace.GetModel(modelUser.UserId) != null)
        {
            bllUserSpace.Update(modelUserSpace);
            D.Common.Function.UserMsg(1, "<li>成功设置空间参数</li><li><a href='userspace/setuserspace.aspx'>返回空间设置</a></li>");
        }
        else
        {
            bllUserSpace.Add(modelUserSpace);
            D.Common.Function.UserMsg(1, "<li>成功开通空间</li><li><a href='userspace/setuserspace.aspx'>返回空间设置</a></li>");
        }
    }


    /// <summary>
    /// 判断是否存在
    /// </summary>
    private void Exists()
    {
        //域名处理
        if (modelSiteUser.SpaceDomain)
        {
            //判断是否存在域名黑名单里面
            string d = "|" + modelSiteUser.DomainDisabled + "|";
            if (d.IndexOf("|" + txtDomain.Text.Trim() + "|") != -1)
            {
                D.Common.Function.UserMsg(0, "<li>此域名不能够注册</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }

            if (txtDomain.Text.Trim().Length == 0)
            {
                D.Common.Function.UserMsg(0, "<li>域名不能为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }

            if (!Regex.IsMatch(txtDomain.Text.Trim(), "^[a-zA-Z0-9-]+$"))
            {
                D.Common.Function.UserMsg(0, "<li>域名设置错误</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }

            if (txtDomain.Text.Trim().Length < 4)
            {
                D.Common.Function.UserMsg(0, "<li>域名长度必须大于4位</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }

            if (txtDomain.Text.Trim().Length > 50)
            {
                D.Common.Function.UserMsg(0, "<li>域名长度必须小于50位</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }


            D.Model.M_UserSpace ownSpace = bllUserSpace.GetModel(modelUser.UserId);
            // The taken-domain lookup is skipped when the user resubmits their own saved domain,
            // so that domain does not count as taken by someone else.
            if (ownSpace == null || ownSpace.Domain != txtDomain.Text.Trim().ToLower())
            {
                //判断域名是否被使用
                DataRow row = bllUserSpace.getDomain(txtDomain.Text.Trim().ToLower());
                if (row != null)
                {
                    D.Common.Function.UserMsg(0, "<li>该域名已经被注册</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");

                }
            }

        }

        // The template is required whether or not subdomains are enabled.
        if (txtTemplate.Text.Trim().Length == 0)
        {
            D.Common.Function.UserMsg(0, "<li>请选择空间模板</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }

}
