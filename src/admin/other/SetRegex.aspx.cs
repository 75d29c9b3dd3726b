/*
 * Adds or edits one named regular expression. A RegexId in the query string selects edit mode, and
 * no RegexId means add. On first load an existing entry fills the form. On save the name and
 * pattern are stored through B_Regex, and the result is shown with links to the list, to adding
 * another entry, or to editing this one.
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

public partial class admin_other_SetRegex : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected TextBox txtName;
    protected TextBox txtValue;
    protected Button Button1;
    protected HtmlForm form1;
    private B_Admin bllAdmin = new B_Admin();
    private B_Regex bllRegex = new B_Regex();
    private M_Regex modelRegex = new M_Regex();
    /// <summary>
    /// 0 means a new entry. It stays 0 when the query value is missing or not a number.
    /// </summary>
    private int RegexId;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Regex");
        if (!string.IsNullOrEmpty(Request.QueryString["RegexId"]))
        {
            try
            {
                RegexId = int.Parse(Request.QueryString["RegexId"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            if (RegexId != 0)
                GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Name and pattern are stored exactly as typed, without trimming, so leading or trailing
        // spaces in a pattern are kept.
        modelRegex.Name = txtName.Text;
        modelRegex.Value = txtValue.Text;
        modelRegex.AddTime = System.DateTime.Now;
        modelRegex.UpdateTime = System.DateTime.Now;
        if (RegexId == 0)
        {
            // Add returns the new id, and the "edit" link in the message uses it.
            RegexId = bllRegex.Add(modelRegex);
            Function.AdminMsg(1, "<li>成功添加正则表达式</li><li><a href='other/RegexList.aspx'>返回列表</a> <a href='other/SetRegex.aspx'>继续添加</a> <a href='other/SetRegex.aspx?RegexId=" + RegexId + "'>修改信息</a></li>");
        }
        else
        {
            // Update targets the entry named by the query string.
            modelRegex.RegexId = RegexId;
            bllRegex.Update(modelRegex);
            Function.AdminMsg(1, "<li>成功更新正则表达式</li><li><a href='other/RegexList.aspx'>返回列表</a> <a href='other/SetRegex.aspx'>继续添加</a> <a href='other/SetRegex.aspx?RegexId=" + RegexId + "'>修改信息</a></li>");
        }
    }
    /// <summary>
    /// Loads the entry named by RegexId into the form.
    /// </summary>
    private void GetShow()
    {
        modelRegex = bllRegex.GetModel(RegexId);
        // When no entry has that id, the form stays empty and the page still loads.
        if (modelRegex != null)
        {
            txtName.Text = modelRegex.Name;
            txtValue.Text = modelRegex.Value;
        }
    }
}
