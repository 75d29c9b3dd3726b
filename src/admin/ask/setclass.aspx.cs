/*
 * Adds or edits an ask category. Query-string ClassId and ParentId are parsed into fields, and any
 * value that fails to parse leaves the field at 0. On first load it registers AjaxPro types and
 * fills the parent dropdown from the category tree. It then fetches the stored record into the
 * form when ClassId is non-zero. Saving copies the form into M_Class, calls Add when ClassId is 0
 * and Update otherwise, and shows a message with links to the list, the edit page and a
 * new-category page.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using D.BLL;
using D.Model;
using D.Common;
using D.BLL.Ask;
using D.Model.Ask;
using B_Class = D.BLL.Ask.B_Class; // D.BLL.B_Class 是样式、标签等的分类
using M_Class = D.Model.Ask.M_Class;

public partial class admin_ask_setclass : System.Web.UI.Page
{
    B_Admin bllAdmin = new B_Admin();
    B_Class bllClass = new B_Class();
    M_Class modelClass = new M_Class();

    /// <summary>
    /// A value of 0 means a new category and any other value edits that category. The field is
    /// re-read from the query string on every request, postbacks included, because page fields do
    /// not survive between requests.
    /// </summary>
    private int ClassId;
    private int ParentId;

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin();

        if (!string.IsNullOrEmpty(Request.QueryString["ClassId"]))
        {
            try
            {
                // A parse failure is swallowed, so a malformed id behaves like an absent one,
                // meaning add mode or no preselected parent.
                ClassId = Int32.Parse(Request.QueryString["ClassId"]);
            }
            catch { }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["ParentId"]))
        {
            try
            {
                ParentId = Int32.Parse(Request.QueryString["ParentId"]);
            }
            catch { }
        }

        if (!Page.IsPostBack)
        {
            // Registers B_CHS2PinYin and B_Column so the page's client script can call them
            // through AjaxPro.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_CHS2PinYin));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(B_Column));

            CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../images/p_go.gif";

            // ClassTree must run before GetShow so the dropdown already holds the items whose
            // value GetShow selects.
            ClassTree();
            if (ClassId != 0)
            {
                GetShow();
            }
        }
    }

    private void ClassTree()
    {
        DataTable table = new DataTable();
        table = bllClass.GetClassTree(0);
        // When the tree is empty, no items are added and no selection is attempted.
        if (table.Rows.Count > 0)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                dropParentId.Items.Add(new ListItem(table.Rows[i]["CnName"].ToString(), table.Rows[i]["ClassId"].ToString()));
            }
            // ParentId must equal one of the added ClassId values. ASP.NET throws
            // ArgumentOutOfRangeException when SelectedValue matches no item.
            dropParentId.SelectedValue = ParentId.ToString();
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // OrderId and Click use int.Parse, so blank or non-numeric text throws a FormatException.
        modelClass.ParentId = int.Parse(dropParentId.SelectedValue);
        modelClass.Template = txtTemplate.Text;
        modelClass.Template1 = txtTemplate1.Text;
        modelClass.Template2 = txtTemplate2.Text;
        modelClass.Template3 = txtTemplate3.Text;
        modelClass.Template4 = txtTemplate4.Text;
        modelClass.Template5 = txtTemplate5.Text;
        modelClass.KeyWords = txtKeyWords.Text.Trim();
        modelClass.Description = txtDescription.Text;
        modelClass.OrderId = int.Parse(txtOrderId.Text);
        modelClass.Click = int.Parse(txtClick.Text);
        // Both timestamps take the current time on add and on edit alike.
        modelClass.AddTime = System.DateTime.Now;
        modelClass.UpdateTime = System.DateTime.Now;
        modelClass.CnName = txtCnName.Text.Trim();
        modelClass.EnName = txtEnName.Text.Trim();
        modelClass.Image = txtImage.Text.Trim();

        if (ClassId == 0)
        {
            // Add returns the new id. That id is then used in the edit link of the success
            // message.
            ClassId = bllClass.Add(modelClass);
            Function.AdminMsg(1, "<li>成功添加分类</li><li><a href='ask/classlist.aspx'>返回分类列表</a> <a href='ask/setclass.aspx?ClassId=" + ClassId.ToString() + "&ParentId=" + dropParentId.SelectedValue + "'>修改分类</a> <a href='ask/setclass.aspx?ParentId=" +dropParentId.SelectedValue+ "'>继续添加分类</a></li>");
        }
        else
        {
            // The model must carry the id so Update knows which record to change.
            modelClass.ClassId = ClassId;
            bllClass.Update(modelClass);
            Function.AdminMsg(1, "<li>成功修改分类</li><li><a href='ask/classlist.aspx'>返回分类列表</a> <a href='ask/setclass.aspx?ClassId=" + ClassId.ToString() + "&ParentId=" + dropParentId.SelectedValue + "'>修改分类</a> <a href='ask/setclass.aspx?ParentId=" +dropParentId.SelectedValue+ "'>继续添加分类</a></li>");
        }

    }

    private void GetShow()
    {
        // Replaces the field's empty model with the stored record for this ClassId.
        modelClass = bllClass.GetModel(ClassId);
        dropParentId.SelectedValue = modelClass.ParentId.ToString();
        txtTemplate.Text = modelClass.Template;
        txtTemplate1.Text = modelClass.Template1;
        txtTemplate2.Text = modelClass.Template2;
        txtTemplate3.Text = modelClass.Template3;
        txtTemplate4.Text = modelClass.Template4;
        txtTemplate5.Text = modelClass.Template5;
        txtKeyWords.Text = modelClass.KeyWords;
        txtDescription.Text = modelClass.Description;
        txtOrderId.Text = modelClass.OrderId.ToString();
        txtClick.Text = modelClass.Click.ToString();
        txtCnName.Text = modelClass.CnName;
        txtEnName.Text = modelClass.EnName;
        txtImage.Text = modelClass.Image;
    }
}
