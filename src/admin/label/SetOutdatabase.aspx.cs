/*
 * Admin form that adds or edits a stored connection to an external database, after a login check.
 * The Id query value is read on every request and decides between adding and updating. On first
 * load, the page sets the skin stylesheet and image, registers B_Outdatabase with AjaxPro and, for
 * a non-zero Id, fills the form from the stored row. On submit, Button1_Click runs Exists on the
 * raw inputs, copies the trimmed fields into the model with the current time, then calls Add or
 * Update. Both outcomes are reported through Function.AdminMsg.
 */
using System;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;
using D.Model;

/// <summary>
/// 说明：外部连接验证类
/// </summary>
public class admin_label_SetOutdatabase : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlLink CssName;
    protected System.Web.UI.WebControls.Image P_Go;
    protected TextBox txtName;
    protected RadioButtonList radType;
    protected TextBox txtServer;
    protected TextBox txtUserId;
    protected Literal Literal1;
    protected TextBox txtPassWord;
    protected Literal Literal2;
    protected TextBox txtPort;
    protected TextBox txtDatabase;
    protected Button Button1;
    protected HtmlForm form1;

    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile)(this.Context.Profile)); }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    B_Admin bllAdmin = new B_Admin();
    B_Outdatabase bllOutdatabase = new B_Outdatabase();
    M_Outdatabase modelOutdatabase = new M_Outdatabase();
    /// <summary>
    /// 0 means a new record; a missing or unparsable Id also stays 0 and so leads to an add.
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
        if (!IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // Registers B_Outdatabase with AjaxPro so that the page's client script can call its
            // methods.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Outdatabase));

            if (Id != 0) GetShow();
        }

    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        // Validation reads the textboxes directly, before the model is filled from them.
        Exists();
        modelOutdatabase.Name = txtName.Text.Trim();
        modelOutdatabase.Server = txtServer.Text.Trim();
        modelOutdatabase.UserId = txtUserId.Text.Trim();
        // GetShow never fills txtUserId or txtPassWord, so on an edit both hold only what the user
        // typed on this submit.
        modelOutdatabase.PassWord = txtPassWord.Text.Trim();
        modelOutdatabase.Database = txtDatabase.Text.Trim();
        modelOutdatabase.Type = radType.SelectedValue;
        modelOutdatabase.Port = txtPort.Text.Trim();
        modelOutdatabase.AddTime = System.DateTime.Now;
        // On an add, the Id returned by Add replaces 0 so that the "modify" link in the message
        // points at the new record.
        if (Id == 0)
        {
            Id = bllOutdatabase.Add(modelOutdatabase);
            Function.AdminMsg(1, "<li>成功添加信息</li><li><a href='label/outdatabaselist.aspx'>返回信息列表</a> <a href='label/SetOutdatabase.aspx?Id=" + Id + "'>修改信息</a> <a href='label/SetOutdatabase.aspx'>继续添加</a></li>");
        }
        else
        {
            // On an edit, the model carries the query-string Id so that Update targets the
            // existing row.
            modelOutdatabase.Id = Id;
            bllOutdatabase.Update(modelOutdatabase);
            Function.AdminMsg(1, "<li>成功修改信息</li><li><a href='label/outdatabaselist.aspx'>返回信息列表</a> <a href='label/SetOutdatabase.aspx?Id=" + Id + "'>修改信息</a> <a href='label/SetOutdatabase.aspx'>继续添加</a></li>");
        }
    }
    /// <summary>
    /// 外部连接验证
    /// </summary>
    private void Exists()
    {
        // A name that is empty after trimming, such as "   ", triggers the error message with a
        // back link.
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>别名不能够为空</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
        // The connection test runs only when a user id is given. For example, a blank user id
        // skips ExistsConn entirely, whatever the server and password fields hold.
        if (txtUserId.Text.Trim().Length > 0 && bllOutdatabase.ExistsConn(txtServer.Text.Trim(), txtDatabase.Text.Trim(), txtUserId.Text.Trim(), txtPassWord.Text.Trim(), radType.SelectedValue, txtPort.Text.Trim()) == false) Function.AdminMsg(0, "<li>数据库连接失败</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }
    /// <summary>
    /// 获得外部连接信息
    /// </summary>
    private void GetShow()
    {
        // A null row leaves every control as rendered, so an unknown Id shows an empty form that
        // will still submit as an update.
        DataRow dr = bllOutdatabase.GetRow(Id);
        if (dr != null)
        {
            txtName.Text = dr["Name"].ToString();
            txtServer.Text = dr["Server"].ToString();
            // These two hints appear only on the edit path, since GetShow is called only for a
            // non-zero Id.
            Literal1.Text = "<font color='red'>不改请为空</font>";
            Literal2.Text = "<font color='red'>不改请为空</font>";
            txtDatabase.Text = dr["Database"].ToString();
            txtPort.Text = dr["Port"].ToString();
            // The stored "type" column value must equal one of radType's item values for the
            // selection to apply.
            radType.SelectedValue = dr["type"].ToString();
        }
    }
}
