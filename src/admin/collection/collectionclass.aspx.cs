/*
 * Add-or-edit form for categories of the "collection" type. Page_Load reads the Id query value and
 * fills the parent drop-down from the collection category tree. When editing, it also loads the
 * stored record into the form. Button1_Click validates the name and copies the form into the
 * shared modelClass. It then either adds a new category or updates the one named by Id, and
 * reports the result through AdminMsg.
 */
using D.Common;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using System.Data;

public partial class admin_collection_collectionclass : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();
    /// <summary>
    /// Category being edited. It stays 0 when the query has no Id or a non-integer one, and 0 makes
    /// the page an add form.
    /// </summary>
    int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Collection");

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
            DataTable dtClass = new DataTable();
            // The tree starts from parent 0 and is limited to the "collection" type. Each row's
            // name becomes the option text and its Id the option value.
            dtClass = bllClass.GetTree(0, "collection");
            for (int i = 0; i < dtClass.Rows.Count; i++)
                ParentId.Items.Add(new ListItem(dtClass.Rows[i]["name"].ToString(), dtClass.Rows[i]["Id"].ToString()));

            if (Id != 0)
                GetShow();
        } 
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        CheckExists();
        modelClass.Name = txtName.Text.Trim();
        modelClass.ParentId = int.Parse(ParentId.SelectedValue);
        modelClass.Content = txtContent.Text;
        modelClass.AddTime = DateTime.Now;
        modelClass.UpdateTime = DateTime.Now;
        modelClass.Type = "collection";

        // Id 0 means a new record. Add returns the new Id, which goes into the edit link of the
        // success message.
        if (Id == 0)
        {
            Id = bllClass.Add(modelClass);
            Function.AdminMsg(1, "<li>成功添加数据</li>" +
                "<li><a href=\"collection/collectionList.aspx\">返回采集项目列表</a> " +
                "<a href='collection/collectionclass.aspx?Id=" + Id + "'>修改采集类别</a> " +
                "<a href='collection/collectionclass.aspx'>继续添加采集类别</a></li>");
        }
        else
        {
            // When editing, picking the category itself as its parent triggers an error message.
            // For example, category 7 with parent 7 gives this error.
            if (Id == int.Parse(ParentId.SelectedValue)) Function.AdminMsg(0, "<li>不能够选择自己属于自己的类别</li>" +
                "<li><a href=\"collection/collectionlist.aspx\">返回标签列表</a></li>");
            modelClass.Id = Id;
            bllClass.Update(modelClass);
            Function.AdminMsg(1, "<li>成功修改数据</li>" +
                "<li><a href=\"collection/collectionList.aspx\">返回采集项目列表</a> " +
                "<a href='collection/collectionclass.aspx?Id=" + Id + "'>修改采集类别</a> " +
                "<a href='collection/collectionclass.aspx'>继续添加采集类别</a></li>");
        }
        
    }

    //检查必填项
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入分类名称</li>" +
            "<li><a href='javascript:window.history.back()'>返回上一页</a> " +
            "<a href=\"collection/collectionList.aspx\">返回采集列表</a></li>");

    }

    //显示要修改的数据
    private void GetShow()
    {
        modelClass = bllClass.GetModel(Id);
        txtName.Text = modelClass.Name;
        txtContent.Text = modelClass.Content;
        ParentId.SelectedValue = modelClass.ParentId.ToString();
    }
}
