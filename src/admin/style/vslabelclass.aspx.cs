/*
 * Adds or edits a category of type "vslabel". On first load, the parent list is filled from the
 * vslabel category tree, and when an Id is given the form is filled from that category. The button
 * then inserts a new category when Id is 0, or updates the existing one otherwise.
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

public partial class admin_style_vslabelclass : System.Web.UI.Page
{
    private B_Admin bllAdmin = new D.BLL.B_Admin();
    B_Class bllClass = new B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    private int Id;

    protected void  Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("VSFree");

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A non-numeric Id stays 0, which means add mode.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            DataTable dt = new DataTable();

            // Each row of the vslabel tree, with its name and Id columns, becomes one parent
            // option.
            dt = bllClass.GetTree(0,"vslabel");
            for (int i = 0; i < dt.Rows.Count; i++)
                ParentId.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(),dt.Rows[i]["Id"].ToString()));

            if (Id != 0)
            {
                GetShow();
            }
        }
       
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        CheckExists();

        modelClass.Name = txtName.Text.Trim();
        modelClass.ParentId = Int32.Parse(ParentId.SelectedValue);
        modelClass.Content = txtContent.Text;
        modelClass.AddTime = DateTime.Now;
        modelClass.UpdateTime = DateTime.Now;
        modelClass.Type = "vslabel";
        // OrderId goes through int.Parse, so an empty or non-numeric entry throws.
        modelClass.OrderId = int.Parse(txtOrderId.Text);

        if (Id == 0)
        {
            // The new id is stored in Id so the message links can point to it.
            Id = bllClass.Add(modelClass);
            Function.AdminMsg(1, "<li>成功添加数据</li><li><a href=\"label/vslabelList.aspx\">返回VS标签列表</a> <a href='label/labelclass.aspx?Id="+ Id+"'>修改标签类别</a> <a href='label/vslabelclass.aspx'>继续添加标签类别</a></li>");
        }
        else
        {
            // Choosing the category itself as its parent shows an error message.
            if (Id == Int32.Parse(ParentId.SelectedValue))
                Function.AdminMsg(0, "<li>不能够选择自己属于自己的类别</li><li><a href=\"label/vslabellist.aspx\">返回VS标签列表</a></li>");

            modelClass.Id = Id;
            bllClass.Update(modelClass);
            Function.AdminMsg(1, "<li>成功添加数据</li><li><a href=\"label/vslabelList.aspx\">返回VS标签列表</a> <a href='label/vslabelclass.aspx?Id=" + Id + "'>修改标签类别</a> <a href='label/vslabelclass.aspx'>继续添加标签类别</a></li>");
        }
    }

    #region 检查表单
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0)
            Function.AdminMsg(0, "<li>请输入标签分类名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"label/vslabelList.aspx\">返回VS标签列表</a></li>");
    }
    #endregion

    #region 显示Label
    /// <summary>
    /// Fills the form from the stored category, including its selected parent and order.
    /// </summary>
    private void GetShow()
    {
        modelClass = bllClass.GetModel(Id);
        
        txtName.Text =modelClass.Name;
        txtContent.Text = modelClass.Content;
        ParentId.SelectedValue = modelClass.ParentId.ToString();
        txtOrderId.Text = modelClass.OrderId.ToString();
    }
    #endregion
}
