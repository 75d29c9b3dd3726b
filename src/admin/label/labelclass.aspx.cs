/*
 * Lets an administrator add or edit a label category. Page_Load checks the "Label" login, then
 * reads Id from the query string. On the first request it fills the parent dropdown from the label
 * category tree and, when Id is nonzero, loads that record into the form. Button1_Click validates
 * the name and builds modelClass from the form. It then adds a category when Id is 0 or updates it
 * otherwise, reporting the result through Function.AdminMsg.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using D.Common;
using ObriLin.COM;


public partial class admin_label_labelclass : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
    D.BLL.B_Class bllClass = new D.BLL.B_Class();
    D.Model.M_Class modelClass = new D.Model.M_Class();
    private int Id;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("Label");
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                // A non-numeric Id is swallowed and leaves Id at 0, so the page falls into add
                // mode.
                Id = int.Parse(Request.QueryString["Id"]);
            }
            catch { }
        }



        if (!Page.IsPostBack)
        {

            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";
            //标签类别
            DataTable DT = new DataTable();
            DT = bllClass.GetTree(0, "label");
            // Each tree row becomes an option (name as text, Id as value); this must run before
            // GetShow, which selects the stored ParentId among these items.
            for (int i = 0; i < DT.Rows.Count; i++)
                ParentId.Items.Add(new ListItem(DT.Rows[i]["name"].ToString(), DT.Rows[i]["Id"].ToString()));

            //显示
            if (Id != 0) GetShow();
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
        modelClass.Type = "label";
        // txtOrderId must hold an integer text; int.Parse throws otherwise.
        modelClass.OrderId = int.Parse(txtOrderId.Text);

        if (Id == 0)
        {
            // Add returns the new record's Id, which the success message reuses in its edit link.
            Id = bllClass.Add(modelClass);
            Function.AdminMsg(1, "<li>成功添加数据</li><li><a href=\"label/labelList.aspx\">返回标签列表</a> <a href='label/labelclass.aspx?Id=" + Id + "'>修改标签类别</a> <a href='label/labelclass.aspx'>继续添加标签类别</a></li>");
        }
        else
        {
            // A category cannot be its own parent, e.g. editing Id 5 with parent 5 selected.
            if (Id == int.Parse(ParentId.SelectedValue)) Function.AdminMsg(0, "<li>不能够选择自己属于自己的类别</li><li><a href=\"label/labellist.aspx\">返回标签列表</a></li>");
            modelClass.Id = Id;
            bllClass.Update(modelClass);
            Function.AdminMsg(1, "<li>成功修改数据</li><li><a href=\"label/labelList.aspx\">返回标签列表</a> <a href='label/labelclass.aspx?Id=" + Id + "'>修改标签类别</a> <a href='label/labelclass.aspx'>继续添加标签类别</a></li>");
        }
    }
    //检查输入
    private void CheckExists()
    {
        if (txtName.Text.Trim().Length == 0) Function.AdminMsg(0, "<li>请输入标签分类名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"label/labelList.aspx\">返回标签列表</a></li>");

    }

    //显示
    private void GetShow()
    {
        // Replaces the field model with the stored record so its values fill the form.
        modelClass = bllClass.GetModel(Id);
        txtName.Text = modelClass.Name;
        txtContent.Text = modelClass.Content;
        ParentId.SelectedValue = modelClass.ParentId.ToString();
        txtOrderId.Text = modelClass.OrderId.ToString();


    }
}
