/*
 * Creates or edits one class of type "style", the type the style pages read through GetTree and
 * GetChild. Page_Load reads Id and fills the ParentId drop-down from the style class tree on first
 * load. When Id is non-zero, it also loads the record into the form. Button1_Click validates the
 * name, copies the form into modelClass, and adds or updates depending on whether Id is 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using D.BLL;
using D.Common;

public partial class admin_style_styleclass : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    /// <summary>
    /// Zero means a new class, and it is also left in place by a missing or non-numeric query
    /// value.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Style");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }
        if (!Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            DataTable dt = new DataTable();
            dt = bllClass.GetTree(0, "style");
            for (int i = 0; i < dt.Rows.Count; i++) ParentId.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["Id"].ToString()));
            if (Id != 0) GetShow();
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        CheckExists();
        modelClass.Name = txtName.Text.Trim();
        modelClass.ParentId = int.Parse(ParentId.SelectedValue);
        modelClass.Content = txtContent.Text;
        modelClass.AddTime = System.DateTime.Now;
        modelClass.UpdateTime = System.DateTime.Now;
        modelClass.Type = "style";
        // txtOrderId must hold an integer, because int.Parse throws on empty or non-numeric text.
        modelClass.OrderId = int.Parse(txtOrderId.Text);
        if (Id == 0)
        {
            Id = bllClass.Add(modelClass);
            Function.AdminMsg(1, "<li>成功添加数据</li><li><a href=\"style/StyleList.aspx\">返回样式列表</a> <a href='style/styleclass.aspx?Id=" + Id + "'>修改样式类别</a> <a href='style/styleclass.aspx'>继续添加样式类别</a></li>");
        }
        else
        {
            // This check runs only on update. A class may not be its own parent, so the edited Id
            // is compared with the chosen parent id before saving.
            if (Id == int.Parse(ParentId.SelectedValue)) Function.AdminMsg(0, "<li>不能够选择自己属于自己的类别</li><li><a href=\"style/stylelist.aspx\">返回样式列表</a></li>");
            modelClass.Id = Id;
            bllClass.Update(modelClass);
            Function.AdminMsg(1, "<li>成功修改数据</li><li><a href=\"style/StyleList.aspx\">返回样式列表</a> <a href='style/styleclass.aspx?Id=" + Id + "'>修改样式类别</a> <a href='style/styleclass.aspx'>继续添加样式类别</a></li>");
        }
    }
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入样式分类名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"style/StyleList.aspx\">返回样式列表</a></li>");
    }
    private void GetShow()
    {
        modelClass = bllClass.GetModel(Id);
        txtName.Text = modelClass.Name;
        txtContent.Text = modelClass.Content;
        // Setting SelectedValue relies on Page_Load having filled the drop-down before calling
        // GetShow.
        ParentId.SelectedValue = modelClass.ParentId.ToString();
        txtOrderId.Text = modelClass.OrderId.ToString();
    }

}
