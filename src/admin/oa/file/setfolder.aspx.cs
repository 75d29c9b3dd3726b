/*
 * Adds or renames a personal or department folder inside a dialog opened from the file lists.
 * Page_Load reads Id, TypeId and ParentId from the query string and, on first load with an Id,
 * GetShow fills the form after an owner check. Button1_Click copies the form, the query values and
 * the current admin onto the model. It adds the folder when Id is 0, or updates it when the admin
 * owns it, then writes a script that reloads the parent page and closes the dialog.
 */
using System;
using System.Web.UI;

using D.OA.BLL;
using D.OA.Model;
using D.Common;

namespace D.UI
{
    public partial class admin_oa_file_setfolder : System.Web.UI.Page
    {
        D.BLL.B_Admin bllAdmin = new D.BLL.B_Admin();
        D.Model.M_Admin modelAdmin = new D.Model.M_Admin();

        /// <summary>
        /// All three stay 0 when missing or not an integer; TypeId is the folder kind passed by the
        /// opener, for example 2 from the department list.
        /// </summary>
        private int Id, TypeId, ParentId;
        B_Folder bllFolder = new B_Folder();
        M_Folder modelFolder = new M_Folder();

        protected new System.Web.Profile.DefaultProfile Profile{get{ return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));}}
        protected new System.Web.HttpApplication ApplicationInstance{get { return (this.Context.ApplicationInstance); }}

        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin();
            modelAdmin = bllAdmin.GetLoginModel();

            if (!String.IsNullOrEmpty(Request.QueryString["Id"]))
            {
                try
                {
                    Id = int.Parse(Request.QueryString["Id"]);
                }
                catch { }
            }
            if (!String.IsNullOrEmpty(Request.QueryString["TypeId"]))
            {
                try
                {
                    TypeId = int.Parse(Request.QueryString["TypeId"]);
                }
                catch { }
            }
            if (!String.IsNullOrEmpty(Request.QueryString["ParentId"]))
            {
                try
                {
                    ParentId = int.Parse(Request.QueryString["ParentId"]);
                }
                catch { }
            }
            if (!this.Page.IsPostBack)
            {
                this.CssName.Attributes.Add("href", "../../css/skin/" + Function.GetCssName() + "/css.css");
                if (Id != 0)
                {
                    GetShow();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            modelFolder.Name = txtName.Text.Trim();
            modelFolder.Number = txtNumber.Text.Trim();
            modelFolder.Content = txtContent.Text;
            // TypeId and ParentId come from the query string on each postback, so an edit also
            // rewrites the folder's type and parent to the values in the URL.
            modelFolder.TypeId = TypeId;
            modelFolder.AdminId = modelAdmin.AdminId;
            modelFolder.TrueName = modelAdmin.TrueName;
            modelFolder.DepartmentId = modelAdmin.DepartmentId;
            modelFolder.ParentId = ParentId;
            modelFolder.AddTime = DateTime.Now;
            if (Id == 0)
            {
                Id = bllFolder.Add(modelFolder);
            }
            else
            {
                // An update is refused unless the stored folder belongs to the logged-in admin.
                if (bllFolder.GetModel(Id).AdminId != modelAdmin.AdminId)
                {
                    Function.AdminMsg(0, "<li>无权查看</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
                    return;
                }
                modelFolder.Id = Id;
                bllFolder.Update(modelFolder);
            }
            // The script runs inside the dialog frame: it reloads the opener page to show the
            // change and closes the dialog through frameElement.api.
            Response.Write("<script>window.parent.location.reload();frameElement.api.close();</script>");
        }

        private void GetShow()
        {
            modelFolder = bllFolder.GetModel(Id);
            // Only the owner may load a folder for editing.
            if (modelAdmin.AdminId != modelFolder.AdminId)
            {
                Function.AdminMsg(0, "<li>无权查看</li><li><a href='javascript:window.history.back()'>返回上一页</a></li>");
            }

            txtName.Text = modelFolder.Name;
            txtNumber.Text = modelFolder.Number;
            txtContent.Text = modelFolder.Content;
        }
    }
}
