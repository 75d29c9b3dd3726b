/*
 * Admin page for creating or editing a single-page category. Page_Load checks the login, reads Id
 * from the query string and, on first load, fills the parent list and then the edit fields.
 * Button1_Click validates the name, builds an M_Class from the form, and calls Add when Id is 0 or
 * Update otherwise. Id, set in Page_Load, is what chooses between the two.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using D.Model;
using D.BLL;

public partial class admin_info_SinglePageClass : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    /// <summary>
    /// Category being edited. It stays 0 when the query string has no Id or Id is not an integer,
    /// so "?Id=abc" opens the page in add mode.
    /// </summary>
    private int Id;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request, including postbacks, before any query value is
        // read.
        bllAdmin.CheckIsLogin("SinglePage");
        #region 参数判断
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
        #endregion
        // The parent list is filled only on first load, since the dropdown keeps its items in view
        // state across postbacks.
        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";  
            
            DataTable dt = new DataTable();//创建数据表对象
            dt = bllClass.GetTree(0,"singlepage");//调用GetTree方法
            for (int i = 0; i < dt.Rows.Count; i++)//循环数据表的行
            {
                ParentId.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["Id"].ToString()));//向DropDownList控件动态添加表项
            }
            #region 
            // This must come after the list is filled, because GetShow selects the parent by value
            // and that value has to exist among the items.
            if (Id != 0)
            {
                GetShow();
            }
            #endregion 
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        CheckExists();
        modelClass.Name = txtName.Text.Trim();
        // ParentId.SelectedValue comes from the "Id" column of the tree rows, so it parses as an
        // int. txtOrderId must hold an integer, or int.Parse throws.
        modelClass.ParentId = int.Parse(ParentId.SelectedValue);
        modelClass.Content = txtContent.Text;
        modelClass.AddTime = DateTime.Now;
        modelClass.UpdateTime = DateTime.Now;
        modelClass.Type = "singlepage";
        modelClass.OrderId = int.Parse(txtOrderId.Text);
            if (Id == 0)
            {
                // Add returns the new record's Id, which is stored so that the edit link in the
                // message points to that record.
                Id = bllClass.Add(modelClass);
                D.Common.Function.AdminMsg(1, "<li>成功添加数据</li><li><a href=\"info/SinglePageList.aspx\">返回单页列表</a> <a href='info/SinglePageClass.aspx?Id=" + Id + "'>修改单页类别</a> <a href='info/SinglePageClass.aspx'>继续添加单页类别</a></li>");
            }
            else
            {
                // A category chosen as its own parent is reported with AdminMsg code 0. For
                // example, editing Id 5 with parent 5 selected.
                if (Id == int.Parse(ParentId.SelectedValue)) D.Common.Function.AdminMsg(0, "<li>不能够选择自己属于自己的类别</li><li><a href=\"info/SinglePageList.aspx\">返回单页列表</a></li>");
                modelClass.Id = Id;
                bllClass.Update(modelClass);
                D.Common.Function.AdminMsg(1, "<li>成功修改数据</li><li><a href=\"info/SinglePageList.aspx\">返回单页列表</a> <a href='info/SinglePageClass.aspx?Id=" + Id + "'>修改单页类别</a> <a href='info/SinglePageClass.aspx'>继续添加单页类别</a></li>");
            }
    }
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入单页分类名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"info/SinglePageList.aspx\">返回单页列表</a></li>");
    }
    private void GetShow()
    {
            modelClass = bllClass.GetModel(Id);
            txtName.Text = modelClass.Name;
            txtContent.Text = modelClass.Content;
            ParentId.SelectedValue = modelClass.ParentId.ToString();
            txtOrderId.Text = modelClass.OrderId.ToString();
    }  

}
