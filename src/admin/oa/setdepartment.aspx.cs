/*
 * Adds or edits a department record for an OA admin page. Page_Load checks access, reads an
 * optional numeric Id from the query string, and on first load fills the parent dropdown and, when
 * Id is non-zero, the form fields from the stored record. Button1_Click validates the input,
 * copies the form into the modelDepartment field, then adds a new record when Id is 0 or updates
 * the one with that Id. Id is set again on every request in Page_Load, so the click handler sees
 * the same Id the form was opened with.
 */
namespace ObriLin.oa
{
    using D.BLL;
    using D.Common;
    using D.OA.BLL;
    using D.OA.Model;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public partial class admin_oa_setdepartment : Page, IRequiresSessionState
    {
        protected HtmlLink CssName;
        protected DropDownList DropParentId;
        protected HtmlForm form1;
        protected Image P_Go;
        protected Button Button1;
        protected HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        private B_Admin bllAdmin = new B_Admin();
        private B_Department bllDepartment = new B_Department();
        private M_Department modelDepartment = new M_Department();
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile) this.Context.Profile;
            }
        }
        protected TextBox txtOrderId;
        protected TextBox txtManager;
        protected TextBox txtNumber;
        protected TextBox txtName;
        protected TextBox txtDuty;
        private int Id;

        protected void Button1_Click(object sender, EventArgs e)
        {
            this.Exists();
            // The value came from a row Id bound in BindDepartment, so it is expected to parse as
            // an integer.
            this.modelDepartment.ParentId = int.Parse(this.DropParentId.SelectedValue);
            this.modelDepartment.Name = this.txtName.Text.Trim();
            this.modelDepartment.Number = this.txtNumber.Text.Trim();
            this.modelDepartment.Manager = this.txtManager.Text.Trim();
            // Duty is stored through Function.Encode; GetShow reverses this with Function.Decode
            // before showing it.
            this.modelDepartment.Duty = Function.Encode(this.txtDuty.Text);
            this.modelDepartment.AddTime = DateTime.Now;
            // Exists has already passed this text to Function.CheckNumber before it is parsed
            // here.
            this.modelDepartment.OrderId = int.Parse(this.txtOrderId.Text.Trim());
            this.modelDepartment.UpdateTime = DateTime.Now;
            if (this.Id == 0)
            {
                // Add returns the new record's Id, which the edit link in the message below then
                // uses.
                this.Id = this.bllDepartment.Add(this.modelDepartment);
                Function.AdminMsg(1, "<li>成功添加部门</li><li><a href='oa/departmentlist.aspx'>返回列表</a> <a href='oa/setdepartment.aspx?Id=" + this.Id + "'>修改部门</a> <a href='oa/setdepartment.aspx'>继续添加</a></li>");
            }
            else
            {
                // Update is keyed on this Id, which comes from the query string.
                this.modelDepartment.Id = this.Id;
                this.bllDepartment.Update(this.modelDepartment);
                Function.AdminMsg(1, "<li>成功修改部门</li><li><a href='oa/departmentlist.aspx'>返回列表</a> <a href='oa/setdepartment.aspx?Id=" + this.Id + "'>修改部门</a> <a href='oa/setdepartment.aspx'>继续添加</a></li>");
            }
        }

        private void BindDepartment()
        {
            // Rows are added in the order the table returns them, with each row's Name shown and
            // its Id used as the value.
            DataTable departmentTree = this.bllDepartment.GetDepartmentTree(0);
            for (int i = 0; i < departmentTree.Rows.Count; i++)
            {
                this.DropParentId.Items.Add(new ListItem(departmentTree.Rows[i]["Name"].ToString(), departmentTree.Rows[i]["Id"].ToString()));
            }
        }

        private void Exists()
        {
            if (this.txtName.Text.Trim().Length == 0)
            {
                Function.AdminMsg(0, "<li>请输入部门名称</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
            }
            if (!Function.CheckNumber(this.txtOrderId.Text.Trim()))
            {
                Function.AdminMsg(0, "<li>排序值只能够是数字</li><li><a href='javascript:window.history.back()'>返回上一步</a></li>");
            }
        }

        private void GetShow()
        {
            this.modelDepartment = this.bllDepartment.GetModel(this.Id);
            // The value is matched against the items BindDepartment added, so Page_Load binds the
            // list before calling this.
            this.DropParentId.SelectedValue = this.modelDepartment.ParentId.ToString();
            this.txtName.Text = this.modelDepartment.Name;
            this.txtNumber.Text = this.modelDepartment.Number;
            this.txtManager.Text = this.modelDepartment.Manager;
            this.txtDuty.Text = Function.Decode(this.modelDepartment.Duty);
            this.txtOrderId.Text = this.modelDepartment.OrderId.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before the Id is read, on both first loads and postbacks.
            this.bllAdmin.CheckIsLoginForOAPower("Department");
            if (!string.IsNullOrEmpty(this.Request.QueryString["Id"]))
            {
                try
                {
                    // A value that does not parse leaves Id at 0, so the page behaves as an add
                    // form.
                    this.Id = int.Parse(this.Request.QueryString["Id"]);
                }
                catch
                {
                }
            }
            // On postback the dropdown items and text boxes keep their posted values, so binding
            // again here would add the departments to the list a second time.
            if (!this.Page.IsPostBack)
            {
                this.CssName.Attributes.Add("href", "../css/skin/" + Function.GetCssName() + "/css.css");
                this.P_Go.ImageUrl = "../css/skin/" + Function.GetCssName() + "/images/p_go.gif";
                this.BindDepartment();
                if (this.Id != 0)
                {
                    this.GetShow();
                }
            }
        }
    }
}
