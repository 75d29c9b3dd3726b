/*
 * Edits one ad category record. On first load it fills the ParentId list from the "ad" tree rooted
 * at 0 and, when a numeric Id query value is given, loads that record into the form through
 * GetShow. On submit Button1_Click checks the name, copies the form into modelClass, and then
 * either adds a new record or updates the existing one, reporting through Function.AdminMsg with
 * follow-up links.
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
using D.Common;

public partial class admin_ad_adclass : System.Web.UI.Page
{
    private B_Admin bllAdmin = new B_Admin();
    private B_Class bllClass = new B_Class();
    private D.Model.M_Class modelClass = new D.Model.M_Class();
    /// <summary>
    /// Zero means add mode. It is set from the Id query value, and after Add it holds the new
    /// record's Id for the success links.
    /// </summary>
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A non-numeric Id such as "abc" is swallowed by the empty catch, which leaves Id
                // at 0, so the page acts as an add form.
                this.Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            DataTable dt = new DataTable();
            dt = bllClass.GetTree(0, "ad");
            for (int i = 0; i < dt.Rows.Count; i++)
                ParentId.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["Id"].ToString()));
            if (this.Id != 0)
                GetShow();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        CheckExists();
        modelClass.Name = txtName.Text.Trim();
        // The selected value is always one of the tree Ids added in Page_Load, so int.Parse gets a
        // numeric string.
        modelClass.ParentId = int.Parse(ParentId.SelectedValue);
        modelClass.Content = txtContent.Text;
        modelClass.AddTime = DateTime.Now;
        modelClass.UpdateTime = DateTime.Now;
        modelClass.Type = "ad";
        if (this.Id == 0)
        {
            this.Id = bllClass.Add(modelClass);
            Function.AdminMsg(1, "<li>成功添加数据</li><li><a href=\"ad/adzonelist.aspx\">返回广告位列表</a> <a href='ad/adclass.aspx?Id=" + this.Id + "'>修改广告类别</a> <a href='ad/adclass.aspx'>继续添加广告类别</a></li>");
        }
        else
        {
            // Update path only: the record's own Id is compared with the chosen parent, for
            // example Id 7 against parent 7.
            if (this.Id == int.Parse(ParentId.SelectedValue))
            {
                Function.AdminMsg(0, "<li>不能够选择自己属于自己的类别</li><li><a href=\"ad/adList.aspx\">返回广告分类列表</a></li>");
            }
            modelClass.Id = this.Id;
            bllClass.Update(modelClass);
            Function.AdminMsg(1, "<li>成功修改数据</li><li><a href=\"ad/adzonelist.aspx\">返回广告位列表</a> <a href='ad/adclass.aspx?Id=" + this.Id + "'>修改广告类别</a> <a href='ad/adclass.aspx'>继续添加广告类别</a></li>");
        }
    }

    //验证
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入广告分类名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"ad/adzonelist.aspx\">返回广告位列表</a></li>");
    }

    private void GetShow()
    {
        modelClass = bllClass.GetModel(this.Id);
        txtName.Text = modelClass.Name;
        txtContent.Text = modelClass.Content;
        // The stored ParentId must match one of the list items filled just before in Page_Load,
        // which is why GetShow runs after the loop.
        ParentId.SelectedValue = modelClass.ParentId.ToString();
    }
}
