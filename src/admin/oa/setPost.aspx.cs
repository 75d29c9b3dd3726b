/*
 * Add and edit form for a post record. Page_Load checks the "Post" OA power and reads Id from the
 * query string. On first load it fills the form when Id is not zero. Button1_Click validates the
 * input, fills modelPost, then adds a new record when Id is 0 or updates the record with that Id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_oa_setPost : System.Web.UI.Page
{
    D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();

    private int Id;
    D.OA.BLL.B_Post bllPost = new D.OA.BLL.B_Post();
    D.OA.Model.M_Post modelPost = new D.OA.Model.M_Post();


    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLoginForOAPower("Post");

        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            // Stays 0 when the value is missing or not numeric, and the form then works as an add
            // form.
            try { Id = int.Parse(Request.QueryString["Id"]); }
            catch { }
        }

        if (!this.Page.IsPostBack)
        {
            CssName.Attributes.Add("href", "../css/skin/" + D.Common.Function.GetCssName() + "/css.css");
            P_Go.ImageUrl = "../css/skin/" + D.Common.Function.GetCssName() + "/images/p_go.gif";
            BindPost();
            if (Id != 0) GetShow();
        }
    }

    //绑定数据
    private void BindPost()
    {

    }

    //添加/修改
    protected void Button1_Click(object sender, EventArgs e)
    {
        Exists();
        modelPost.Name = txtName.Text.Trim();
        // Parsed only after Exists has checked the value with CheckNumber.
        modelPost.OrderId = int.Parse(txtOrderId.Text.Trim());
        // Every record saved here is top-level, with ParentId 0.
        modelPost.ParentId = 0;
        modelPost.AddTime = DateTime.Now;
        // Both times are set to now on update as well as on add.
        modelPost.UpdateTime = DateTime.Now;
        if (Id == 0)
        {
            // The new id returned by Add is used in the "edit post" link of the success message.
            Id = bllPost.Add(modelPost);
            D.Common.Function.AdminMsg(1, "<li>成功添加岗位</li><li><a href='oa/postlist.aspx'>返回列表</a> <a href='oa/setpost.aspx?Id=" + Id + "'>修改岗位</a> <a href='oa/setpost.aspx'>继续添加</a></li>");
        }
        else
        {
            modelPost.Id = Id;
            bllPost.Update(modelPost);
            D.Common.Function.AdminMsg(1, "<li>成功修改岗位</li><li><a href='oa/postlist.aspx'>返回列表</a> <a href='oa/setpost.aspx?Id=" + Id + "'>修改岗位</a> <a href='oa/setpost.aspx'>继续添加</a></li>");
        }
    }

    //判断
    private void Exists()
    {
        if (txtName.Text.Trim().Length == 0) D.Common.Function.AdminMsg(0, "<li>请输入岗位名称</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
        if (D.Common.Function.CheckNumber(txtOrderId.Text.Trim()) == false) D.Common.Function.AdminMsg(0, "<li>排序值只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
    }

    //显示
    private void GetShow()
    {
        modelPost = bllPost.GetModel(Id);
        txtName.Text = modelPost.Name;
        txtOrderId.Text = modelPost.OrderId.ToString();
    }
}
