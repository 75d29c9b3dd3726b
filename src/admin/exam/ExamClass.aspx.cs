/*
 * Adds or edits one exam question category, chosen by the Id query value, where 0 or absent means
 * add. The category name and the RadIsAdd choice are stored together in one Name string joined by
 * '☂'. GetShow splits that string back apart, and the parent list shows only the part before the
 * mark. On submit the form is checked, copied into the model, and either added or updated. A
 * message page with links back to the list then follows.
 */
namespace ObriLin.Web.admin.exam
{
    using D.BLL;
    using D.Common;
    using D.Model;
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_exam_examclass : Page, IRequiresSessionState
    {
        protected HtmlLink CssName;
        protected Image P_Go;
        protected TextBox txtName;
        protected DropDownList ParentId;
        protected RadioButtonList RadIsAdd;
        protected TextBox txtContent;
        protected TextBox txtOrderId;
        protected Button Button1;
        protected HtmlForm form1;

        private int Id;

        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }
        protected HttpApplication ApplicationInstance
        {
            get { return Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin("ExamThemeClass", "exam");
            if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
            {
                // A parse failure leaves Id at 0, which selects the add path in Button1_Click.
                try { Id = int.Parse(Request.QueryString["Id"]); }
                catch { }
            }
            if (!Page.IsPostBack)
            {
                CssName.Attributes.Add("href", "../css/exam/css.css");
                P_Go.ImageUrl = "../css/exam/go.gif";
                System.Data.DataTable dt = new System.Data.DataTable();
                dt = bllClass.GetTree(0, "exam");
                for (int i = 0; i < dt.Rows.Count; i++)
                    ParentId.Items.Add(new ListItem(dt.Rows[i]["name"].ToString().Split('☂')[0], dt.Rows[i]["Id"].ToString()));
                // Existing values are loaded only on the first request, so a postback does not
                // overwrite what the user typed.
                if (Id != 0) GetShow();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            CheckExists();
            // For example, the name "Algebra" with option "1" is saved as "Algebra☂1". GetShow
            // relies on this exact format when it reads index 1 after splitting.
            modelClass.Name = txtName.Text.Trim() + "☂" + RadIsAdd.SelectedValue;
            modelClass.ParentId = int.Parse(ParentId.SelectedValue);
            modelClass.Content = txtContent.Text;
            modelClass.AddTime = DateTime.Now;
            modelClass.UpdateTime = DateTime.Now;
            modelClass.Type = "exam";
            modelClass.OrderId = int.Parse(txtOrderId.Text);
            if (Id == 0)
            {
                // Add returns the new Id, which the message links use to reopen the new category
                // for editing.
                Id = bllClass.Add(modelClass);
                Function.AdminExamMsg(1, "<li>成功添分类</li><li><a href=\"examclasslist.aspx\">返回分类列表</a> <a href='setexamclass.aspx?Id=" + Id + "'>修改分类</a> <a href='setexamclass.aspx'>继续添加</a></li>");
            }
            else
            {
                // A category cannot be chosen as its own parent.
                if (Id == int.Parse(ParentId.SelectedValue))
                    Function.AdminExamMsg(0, "<li>不能够选择自己属于自己的类别</li><li><a href=\"examclasslist.aspx\">返回分类列表</a></li>");
                modelClass.Id = Id;
                bllClass.Update(modelClass);
                Function.AdminExamMsg(1, "<li>成功修改分类</li><li><a href=\"examclasslist.aspx\">返回分类列表</a> <a href='setexamclass.aspx?Id=" + Id + "'>修改试题分类</a> <a href='setexamclass.aspx'>继续添加</a></li>");
            }
        }

        private void CheckExists()
        {
            // Only an empty or all-whitespace name is rejected here.
            if (txtName.Text.Trim().Length == 0) Function.AdminExamMsg(0, "<li>请输入试题分类名称</li><li><a href='javascript:window.history.back()'>返回上一页</a> <a href=\"examclasslist.aspx\">返回分类列表</a></li>");
        }

        private void GetShow()
        {
            modelClass = bllClass.GetModel(Id);
            txtName.Text = modelClass.Name.Split('☂')[0];
            RadIsAdd.SelectedValue = modelClass.Name.Split('☂')[1];
            txtContent.Text = modelClass.Content;
            ParentId.SelectedValue = modelClass.ParentId.ToString();
            txtOrderId.Text = modelClass.OrderId.ToString();
        }

        private B_Admin bllAdmin = new B_Admin();
        private B_Class bllClass = new B_Class();
        private M_Class modelClass = new M_Class();
    }
}
