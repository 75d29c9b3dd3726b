/*
 * Serves the admin form for creating or editing one ad zone. Page_Load checks the admin login and
 * reads Id from the query string. On first load it fills the class dropdown, then GetShow copies a
 * stored zone into the controls. Button1_Click reads the controls into modelAdZone and calls Add
 * when Id is 0, or Update otherwise. Id is the only state carried between these steps, and 0 means
 * a new zone.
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
using D.Model;
using D.Common;

public partial class admin_ad_setadzone : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_AdZone bllAdZone = new B_AdZone();
    private M_AdZone modelAdZone = new M_AdZone();
    private B_Class bllClass = new B_Class();
    private M_Class modeClass = new M_Class();
    /// <summary>
    /// Stays 0 when the query string has no Id or a non-numeric one, so the form then acts as an
    /// add form.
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
            catch
            {
            }
        }

        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            // The dropdown is filled before GetShow so that setting Class.SelectedValue there
            // finds a matching item, because ListControl throws when the value is not among its
            // items.
            AdClassBind();
            if (Id != 0) GetShow();
        }
    }

    private void AdClassBind()
    {
        DataTable dtClass = new DataTable();
        dtClass = bllClass.GetTree(0, "ad");
        for (int i = 0; i < dtClass.Rows.Count; i++)
            this.Class.Items.Add(new ListItem(dtClass.Rows[i]["name"].ToString(), dtClass.Rows[i]["id"].ToString()));
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        modelAdZone.Name = txtName.Text.Trim();
        // Memo is stored through Function.Encode and turned back through Function.Decode in
        // GetShow.
        modelAdZone.Memo = Function.Encode(txtMemo.Text);
        modelAdZone.ShowType = int.Parse(RadioShowType.SelectedValue);
        modelAdZone.IsEnabled = bool.Parse(IsEnabled.SelectedValue);
        modelAdZone.AddTime = DateTime.Now;
        modelAdZone.UpdateTime = DateTime.Now;
        modelAdZone.ClassId = int.Parse(this.Class.SelectedValue);
        if (Id == 0)
        {
            // Add returns the new zone's Id, which the message puts in its edit link; for example,
            // Id 12 gives setadzone.aspx?Id=12.
            Id = bllAdZone.Add(modelAdZone);
            Function.AdminMsg(1, "<li>成功添加广告位</li><li><a href='ad/adzonelist.aspx'>返回广告位列表</a> <a href='ad/setadzone.aspx?Id=" + Id + "'>修改广告位</a> <a href='ad/setadzone.aspx'>继续添加</a></li>");
        }
        else
        {
            modelAdZone.Id = Id;
            bllAdZone.Update(modelAdZone);
            Function.AdminMsg(1, "<li>成功修改广告位</li><li><a href='ad/adzonelist.aspx'>返回广告位列表</a> <a href='ad/setadzone.aspx?Id=" + Id + "'>修改广告位</a> <a href='ad/setadzone.aspx'>继续添加</a></li>");
        }
    }

    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入广告位名称</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
    }

    private void GetShow()
    {
        modelAdZone = bllAdZone.GetModel(Id);
        txtName.Text = modelAdZone.Name;
        txtMemo.Text = Function.Decode(modelAdZone.Memo);
        RadioShowType.SelectedValue = modelAdZone.ShowType.ToString();
        IsEnabled.SelectedValue = modelAdZone.IsEnabled.ToString();
        Class.SelectedValue = modelAdZone.ClassId.ToString();
    }
}
