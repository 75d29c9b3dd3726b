/*
 * Adds or edits one IP limit rule, made of a class and a list of IPs. An Id in the query string
 * selects edit mode, and no Id means add. On first load the class drop-down is filled from the
 * class table, and only then is an existing rule loaded into the form. Saving turns the
 * one-IP-per-line text into a comma-separated string, and loading turns it back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using D.BLL;
using D.Model;
using D.Common;

public partial class admin_other_SetInfoIpLimit : System.Web.UI.Page
{
    protected HtmlLink CssName;
    protected Image P_Go;
    protected TextBox txtIp;
    protected DropDownList DropClassId;
    protected Button Button1;
    protected HtmlForm form1;
    private B_Admin bllAdmin = new B_Admin();
    private B_InfoIpLimit bllInfoIpLimit = new B_InfoIpLimit();
    private M_InfoIpLimit modelInfoIpLimit = new M_InfoIpLimit();
    private B_InfoIpClass bllInfoIpClass = new B_InfoIpClass();
    /// <summary>
    /// 0 means a new rule. It stays 0 when the query value is missing or not a number.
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
            // The drop-down must be filled before GetShow runs, because setting SelectedValue
            // needs a matching item. Each item shows Name and carries Id.
            DataTable tableInfoIpLimint = bllInfoIpClass.GetAll();
            for (int i = 0; i < tableInfoIpLimint.Rows.Count; i++)
            {
                DropClassId.Items.Add(new ListItem(tableInfoIpLimint.Rows[i]["Name"].ToString(), tableInfoIpLimint.Rows[i]["Id"].ToString()));
            }
            if (Id != 0)
                GetShow();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The selected value is a class Id taken from the rows added on first load.
        modelInfoIpLimit.ClassId = int.Parse(DropClassId.SelectedValue);
        modelInfoIpLimit.Ip = Regex.Replace(txtIp.Text.Trim(), @"\r\n", ",", RegexOptions.IgnoreCase);
        modelInfoIpLimit.AddTime = System.DateTime.Now;
        modelInfoIpLimit.UpdateTime = System.DateTime.Now;
        if (Id == 0)
        {
            // Add returns the new id. It is kept so the "edit" link in the message points at the
            // rule just created.
            Id = bllInfoIpLimit.Add(modelInfoIpLimit);
            Function.AdminMsg(1, "<li>成功添加Ip限制规则</li><li><a href='other/InfoIpLimitList.aspx'>返回列表</a> <a href='other/SetInfoIpLimit.aspx'>继续添加</a> <a href='other/SetInfoIpLimit.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
        else
        {
            modelInfoIpLimit.Id = Id;
            bllInfoIpLimit.Update(modelInfoIpLimit);
            Function.AdminMsg(1, "<li>成功修改Ip限制规则</li><li><a href='other/InfoIpLimitList.aspx'>返回列表</a> <a href='other/SetInfoIpLimit.aspx'>继续添加</a> <a href='other/SetInfoIpLimit.aspx?Id=" + Id + "'>修改信息</a></li>");
        }
    }
    /// <summary>
    /// Shows an error when the IP box is empty or holds only whitespace.
    /// </summary>
    private void Exists()
    {
        if (txtIp.Text.Trim().Length == 0)
        {
            Function.AdminMsg(0, "<li>请输入限制Ip规则</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        }
    }
    private void GetShow()
    {
        modelInfoIpLimit = bllInfoIpLimit.GetModel(Id);
        // Reverses the save format by putting each comma-separated IP back on its own line.
        txtIp.Text = Regex.Replace(modelInfoIpLimit.Ip, @",", "\r\n", RegexOptions.IgnoreCase);
        DropClassId.SelectedValue = modelInfoIpLimit.ClassId.ToString();
    }
}
