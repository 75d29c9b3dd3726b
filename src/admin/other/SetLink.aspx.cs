/*
 * Adds or edits one friendly link. An Id in the query string selects edit mode, and no Id means
 * add. Existing values are loaded into the form only on first load. On save the inputs are
 * checked, copied into modelLink and passed to Add or Update, and the result is shown with links
 * to the list, to editing this link, or to adding another.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_other_SetLink : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected TextBox txtSiteName;
    protected TextBox txtUrl;
    protected TextBox txtInfo;
    protected TextBox txtOrderId;
    protected RadioButtonList RadLinktype;
    protected TextBox txtLogoUrl;
    protected TextBox FilePicPath;
    protected RadioButtonList IsRecommend;
    protected RadioButtonList RadStatus;
    protected Button Button1;
    protected HtmlForm form1;
    private B_Admin bllAdmin = new B_Admin();
    private B_Link bllLink = new B_Link();
    private M_Link modelLink = new M_Link();
    /// <summary>
    /// 0 means a new link. It stays 0 when the query value is missing or not a number.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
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
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (Id != 0)
                GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The checks run before any input is copied into the model or parsed.
        Exists();
        modelLink.SiteName = txtSiteName.Text.Trim();
        modelLink.Url = txtUrl.Text.Trim();
        modelLink.Info = txtInfo.Text.Trim();
        // Must hold an integer, or int.Parse throws. Exists checks that it is non-empty and
        // numeric.
        modelLink.OrderId = int.Parse(txtOrderId.Text.Trim());
        modelLink.Linktype = int.Parse(RadLinktype.SelectedValue);
        modelLink.LogoUrl = txtLogoUrl.Text.Trim();
        // The radio values must be "True" or "False" for bool.Parse. GetShow selects them with
        // bool.ToString(), which produces those same strings.
        modelLink.IsRecommend = bool.Parse(IsRecommend.SelectedValue);
        modelLink.Status = int.Parse(RadStatus.SelectedValue);
        modelLink.AddTime = System.DateTime.Now;
        modelLink.UpdateTime = System.DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new id, and the "edit" link in the message uses it.
            Id = bllLink.Add(modelLink);
            Function.AdminMsg(1, "<li>成功添加友情链接</li><li><a href='other/LinkList.aspx'>返回友情链接列表</a> <a href='other/SetLink.aspx?Id=" + Id + "'>修改信息</a> <a href='other/SetLink.aspx'>继续添加</a>");
        }
        else
        {
            // Update targets the row whose id came from the query string.
            modelLink.Id = Id;
            bllLink.Update(modelLink);
            Function.AdminMsg(1, "<li>成功添加友情链接</li><li><a href='other/LinkList.aspx'>返回友情链接列表</a> <a href='other/SetLink.aspx?Id=" + Id + "'>修改信息</a> <a href='other/SetLink.aspx'>继续添加</a>");
        }
    }
    /// <summary>
    /// Checks in order that the site name, the URL and the weight are not empty, then that the
    /// weight passes Function.CheckNumber. Each failed check calls AdminMsg with its own message.
    /// </summary>
    private void Exists()
    {
        if (txtSiteName.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>网站名称不能为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtUrl.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>网址不能为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (txtOrderId.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>权重不能为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
        if (!Function.CheckNumber(txtOrderId.Text.Trim()))
        {
            Function.AdminMsg(0, "<li>权重必须为数字</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    /// <summary>
    /// Fills every control from the stored link. For the radio lists, the stored values must match
    /// item values, or setting SelectedValue fails.
    /// </summary>
    protected void GetShow()
    {
        modelLink = bllLink.GetModel(Id);
        txtSiteName.Text = modelLink.SiteName;
        txtUrl.Text = modelLink.Url;
        txtInfo.Text = modelLink.Info;
        txtOrderId.Text = modelLink.OrderId.ToString();
        // Linktype and Status are stored as integers and matched as their decimal strings.
        RadLinktype.SelectedValue = modelLink.Linktype.ToString();
        txtLogoUrl.Text = modelLink.LogoUrl;
        IsRecommend.SelectedValue = modelLink.IsRecommend.ToString();
        RadStatus.SelectedValue = modelLink.Status.ToString();
    }
}
